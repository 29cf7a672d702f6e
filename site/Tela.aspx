<%@ Page language="c#" AutoEventWireup="false" Inherits="Tela.TWebForm1" %>
<html>
<head><title>Classificados</title></head>
<body>
<script type="text/javascript">
  window.location.href = "Tela.aspx?action=1&res=" + screen.width;
</script>
</body>
</html>
