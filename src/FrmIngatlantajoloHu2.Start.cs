/*
 * Starts or stops a scraping run from one button. If Session.IsProcessing is set, the click stops
 * the run and restores the ready UI. Otherwise it needs a checked target list. It copies the
 * form's options into Session, clears logs, results and targets, locks the controls and shows the
 * Stop caption. Then it resets counters, enables the save timers, saves the session and awaits
 * browser initialization.
 */
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Obsalin.IngatlantajoloHu.Properties;
using Obsalin.Shared;
using Obsalin.Shared.Lib;
using Sunny.UI;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmIngatlantajoloHu2 : FrmWithCallBack
    {
        #region Save Setting BeforeScrape

        private async void BtnProses_ClickAsync(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
            {
                StopScrape();
                SetReadyUI();
                return;
            }

            // The step number goes into the catch log, so "BtnProses [3] ..." shows that the
            // failure happened while the form values were being read.
            int step = 0;
            try
            {
                step = 1;
                if (string.IsNullOrEmpty(SaveToList.Text))
                {
                    ShowWarningDialog(BaseConfig<CT>.Current.SelectListBeforeStart);
                    return;
                }

                step = 2;
                BtnProses.Enabled = false;
                step = 3;
                Session.Category = Category.Text;
                // Convert.ToInt32 throws on non-numeric limit text, which lands in the catch as
                // step 3.
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                Session.IsDebug = IsDebug.Checked;
                Session.IsLoadImage = IsLoadImages.Checked;
                step = 4;
                Session.LastProcess = "";
                AddLog(BaseConfig<CT>.Current.Starting, "⢞⢹⢱⢸", true);
                FrmMenu.AppendLog(Account, "就");
                Log.ClearData(); Result.ClearData();
                Session.Targets.Clear();
                // The limit text is replaced before the second parse, so the replacement value is
                // what ends up in TargetLimit.
                if (LimitResults.Text == "뽇")
                    LimitResults.Text = "\uF514\uF515";
                Session.SearchKeyword = "";
                Session.Category = Category.Text;
                Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
                // Both lists come from the checked nodes at any depth in the same traversal order,
                // so ListIds[i] and ListIdsStr[i] refer to the same node.
                Session.ListIds = TreeviewHelper.Descendants(SaveToList.Nodes).Where(n => n.Checked).Select(n => n.Name).ToList();
                Session.ListIdsStr = TreeviewHelper.Descendants(SaveToList.Nodes).Where(n => n.Checked).Select(n => n.Text).ToList();
                Session.IsDebug = IsDebug.Checked;
                Category.Enabled = LimitResults.Enabled = SaveToList.Enabled = BtnAddList.Enabled = BtnRefreshList.Enabled = BtnOtherOptions.Enabled = BtnActions.Enabled = false;
                Progres.Visible = false;
                BtnExportToExcel.Visible = Result.Datas.Count > 0;
                // With IsProcessing now true, the next click of the button takes the stop path at
                // the top.
                Session.Page = 1; Session.ScrollKe = 1; Session.IsProcessing = true; Session.IsStopScroll = false;
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;

                //Recalculated
                Session.JmlInsert = 0;
                Session.JmlUpdate = 0;
                Session.JmlIgnored = 0;

                step = 5;
                timerSaveSetting.Enabled = timerSaveToDb.Enabled = true;
                Session.LastUpdate = DateTime.Now;
                SaveSession(false);
                step = 6;
                // If driver setup fails, the catch logs step 6 and SetReadyUI unlocks the form.
                await Browser.InitDriver("");
            }
            catch (Exception ex)
            {
                AddLog(string.Format("BtnProses [{0}] {1}", step, ex.Message), "馱馆馆馛馆", true);
                SetReadyUI();
            }
        }
        #endregion
    }
}
