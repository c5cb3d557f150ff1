/*
 * Switches the form between an idle state and a processing state, and sets up the browser's URL
 * filter. ResumeLastProccess restarts work only when the session's last process equals a
 * Module1.SERT value: it locks the option controls, marks the session as processing, turns the
 * process button into a stop button, starts both save timers and then calls GetDetail.
 * CancelScrolling reverses those steps and persists the session. InitFilter passes the stored
 * filter URLs to the browser, and the last two helpers hide the waiting indicator or advance the
 * progress bar.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.DevToolsProtocolExtension;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmIngatlantajoloHu : FrmWithCallBack
    {
        #region Initialize

        private void ResumeLastProccess()
        {
            // The continue button is hidden whether or not the last process is resumed.
            BtnContinue.Visible = false;
            if (Session.LastProcess == Module1.SERT("↨  ", 1957324139))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = Sunny.UI.BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;

                GetDetail();

            }
        }
        private void StopWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }
        private void InitFilter()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // StringSplitOptions.None keeps empty entries, so a doubled or trailing separator
                // passes empty strings to the filter.
                var data = Session.Cfg.FilterUrls.Split(Module1.SERT("ߤ", 612370324), StringSplitOptions.None);
                Browser.InitFilterUrl(data, CoreWebView2WebResourceContext.All);
            }
        }

        #endregion Initialize

        #region Custom

        private void CancelScrolling()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;

            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;

            BtnProses.Text = Sunny.UI.BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            // Export is offered only when at least one result has been collected.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            // The timestamp is set before SaveSession, so the saved session includes it.
            Session.LastUpdate = DateTime.Now;
            SaveSession(false);

        }
        private void Progress()
        {
            Progres.Value += 1;
        }

        #endregion Custom
    }
}
