/*
 * Fills a desktop page with facts about the server and the running process on every load. These
 * come from Request.ServerVariables, Environment, Process and the Session and Application
 * collections. A button runs a timed counting loop and shows how long it took.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Principal;
using Evratia.Common;
using System.Diagnostics;

namespace SELVEVAN.WebUI.Admin
{
    public class Frame_DeskTop : BaseAdmin
    {
        protected HtmlForm Form1;
        protected Label lbl_User;
        protected Label servername;
        protected Label serverms;
        protected Label serverip;
        protected Label server_name;
        protected Label serversoft;
        protected Label servernet;
        protected Label serverhttps;
        protected Label serverport;
        protected Label serverout;
        protected Label servertime;
        protected Label aspnetn;
        protected Label aspnetcpu;
        protected Label serverstart;
        protected Label prstart;
        protected Label cpuc;
        protected Label serverarea;
        protected Label cputype;
        protected Label serveraccess;
        protected Label servers;
        protected Label servera;
        protected Label serverfso;
        protected Label jmail;
        protected Label serverppath;
        protected Label servernpath;
        protected Label runtime;
        protected Button Testbtn;
        protected Label showtest;

        protected void Page_Load(object sender, EventArgs e)
        {
            CheckLogin();
            lbl_User.Text = EmpName.ToString();
            // check runs on postbacks too, so clicking Testbtn refreshes every label before the
            // click handler writes its own.
            check();
        }
        #region 检测空间信息

        public void check()
        {


            DateTime startdt = DateTime.Now;
            TimeSpan startts = startdt.TimeOfDay;

            servername.Text = Server.MachineName;
            serverms.Text = Environment.OSVersion.ToString();
            serverip.Text = Request.ServerVariables["LOCAL_ADDR"];
            server_name.Text = Request.ServerVariables["SERVER_NAME"];
            serversoft.Text = Request.ServerVariables["SERVER_SOFTWARE"];
            servernet.Text = Environment.Version.Major + "[separator-1]" + Environment.Version.Minor + "[separator-2]" + Environment.Version.Build + "[separator-3]" + Environment.Version.Revision;
            serverhttps.Text = Request.ServerVariables["HTTPS"];
            serverport.Text = Request.ServerVariables["SERVER_PORT"];
            serverout.Text = Server.ScriptTimeout.ToString();

            servertime.Text = System.DateTime.Now.ToString();
            // The UTC offset is shown in hours. Zero or a negative value already carries its own
            // sign. A positive value gets a prefix, so UTC+8 shows the prefix followed by 8.
            serverarea.Text = ((DateTime.Now - DateTime.UtcNow).TotalHours <= 0 ? ((DateTime.Now - DateTime.UtcNow).TotalHours.ToString()) : ("[positive-offset-prefix]" + (DateTime.Now - DateTime.UtcNow).TotalHours.ToString()));

            try
            {
                // WorkingSet64 is in bytes, and dividing by 1048576 (1024 × 1024) gives whole
                // megabytes, so 52,428,800 bytes shows as 50. Each Process call is wrapped so a
                // failure shows a fixed text instead of an error.
                aspnetn.Text = (Process.GetCurrentProcess().WorkingSet64 / 1048576L).ToString("[memory-format]") + "[memory-unit]";
            }
            catch
            {
                aspnetn.Text = "[memory-unavailable]";
            }
            try
            {
                aspnetcpu.Text = Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds.ToString("[cpu-time-format]") + "[cpu-time-unit]";
            }
            catch
            {
                aspnetcpu.Text = "[cpu-time-unavailable]";
            }
            // TickCount counts milliseconds since the system started, and the integer divisions
            // give whole hours: 7,200,000 ms becomes 7,200 s, then 120 min, then 2.
            serverstart.Text = (Environment.TickCount / 1000 / 60 / 60).ToString("[uptime-format]");
            try
            {
                prstart.Text = Process.GetCurrentProcess().StartTime.ToString();
            }
            catch
            {
                prstart.Text = "[start-time-unavailable]";
            }

            cpuc.Text = Environment.GetEnvironmentVariable("[cpu-count-variable]");
            cputype.Text = Environment.GetEnvironmentVariable("[cpu-type-variable]");

            // Each CheckObj result chooses between two fixed texts for its label.
            if (!ValidateHelper.CheckObj("[access-object]"))
            {
                serveraccess.Text = "[access-when-missing]";
            }
            else
            {
                serveraccess.Text = "[access-when-found]";
            }
            if (!ValidateHelper.CheckObj("[fso-object]"))
            {
                serverfso.Text = "[fso-when-missing]";
            }
            else
            {
                serverfso.Text = "[fso-when-found]";
            }
            if (!ValidateHelper.CheckObj("[jmail-object]"))
            {
                jmail.Text = "[jmail-when-missing]";
            }
            else
            {
                jmail.Text = "[jmail-when-found]";
            }

            serverppath.Text = Request.ServerVariables["PATH_TRANSLATED"];
            servernpath.Text = Request.ServerVariables["appl_physical_path"];
            // These are the number of items stored in the current session and in the application
            // state, not counts of users.
            servers.Text = Session.Contents.Count.ToString();
            servera.Text = Application.Contents.Count.ToString();

            startdt = DateTime.Now;
            // The result is the milliseconds between the two times of day taken in check.
            runtime.Text = startdt.TimeOfDay.Subtract(startts).TotalMilliseconds.ToString();


        }


        #endregion
        #region 服务器综合环境测试测试
        protected void Testbtn_Click(object sender, EventArgs e)
        {

            //循环语句压力测试

            TimeSpan ts1 = System.DateTime.Now.TimeOfDay;

            // The loop variable also rises inside the body, so i takes only the odd values 1, 3,
            // …, 99,999,999, giving 50,000,000 passes.
            for (int i = 1; i <= 100000000; i++) //10的8次方
            {
                i = i + 1;
            }
            TimeSpan ts2 = System.DateTime.Now.TimeOfDay;
            TimeSpan ts3 = ts2.Subtract(ts1);
            showtest.Text = ts3.TotalMilliseconds.ToString() + "[elapsed-unit]";



        }
        #endregion
    }
}
