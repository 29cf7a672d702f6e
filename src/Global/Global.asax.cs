/*
 * Counts the sessions online in HttpRuntime.Cache. Application_Start runs velleria's Initialize
 * and sets the count to zero, and each session start or end then moves it by one.
 */
namespace Global
{
    using System;
    using System.Web;

    public class TGlobal : HttpApplication
    {
        private static readonly object Visitantes = new object();

        protected void Application_Start(object sender, EventArgs e)
        {
            velleria.Units.velleria.Initialize();
            HttpRuntime.Cache["NumVisitante"] = 0;
        }

        protected void Session_Start(object sender, EventArgs e)
        {
            ContaVisitante(1);
        }

        protected void Session_End(object sender, EventArgs e)
        {
            ContaVisitante(-1);
        }

        // Cache["NumVisitante"] is the count of sessions on line that WebControl_Saldacao shows.
        private static void ContaVisitante(int Delta)
        {
            lock (Visitantes)
            {
                // The read and the write are two separate steps, so without the lock two sessions
                // arriving together could both read 5 and both store 6.
                HttpRuntime.Cache["NumVisitante"] = (int)HttpRuntime.Cache["NumVisitante"] + Delta;
            }
        }
    }
}
