# Stand-in for the site's SMTP server: accepts every message on 127.0.0.1:25 and saves each,
# as received, in a file of its own in the folder given as the first argument.
import asyncore, os, smtpd, sys, time

class Sink(smtpd.SMTPServer):
    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        name = os.path.join(sys.argv[1], "%.6f.eml" % time.time())
        with open(name, "wb") as f:
            f.write(data if isinstance(data, bytes) else data.encode("utf-8"))

os.makedirs(sys.argv[1], exist_ok=True)
Sink(("127.0.0.1", 25), None)
asyncore.loop()
