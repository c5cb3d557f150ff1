/*
 * Base of the tool windows: a subclass supplies ProcessTask, ToolCode and Session, while this
 * class owns the grids, the list picker, the saving and the Excel export. The designer creates the
 * timers stopped. Once they run, they write the session every 5 seconds and pass new leads to
 * LeadStore every 10 seconds. Session must be set before the form loads, since LoadLists reads its
 * ListIds.
 */
using ClosedXML.Excel;
using Microsoft.Web.WebView2.Core;
using Obsalin.Database;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    //the tool window's shared controls and session
    public abstract partial class FrmWithCallBack : UIForm
    {
        protected AppSession Session;
        protected string ToolId;
        protected string ToolCode;
        protected string UrlUtama;
        protected string Account;
        protected bool IsDevelopment = false;
        /// <summary>
        /// Lead does not override equality, so this set tells leads apart by reference, and each
        /// grid row is passed on once even when another row shares its ExtId.
        /// </summary>
        readonly HashSet<Lead> SavedLeads = new HashSet<Lead>();

        protected FrmWithCallBack()
        {
            InitializeComponent();
            Load += (s, e) => LoadLists();
            timerSaveSetting.Tick += (s, e) => SaveSession(false);
            timerSaveToDb.Tick += (s, e) => SaveToDb();
            TimerWaiting.Tick += (s, e) => Waiting.Visible = !Waiting.Visible;
            BtnAddList.Click += BtnAddList_Click;
            BtnRefreshList.Click += (s, e) => LoadLists();
            BtnExportToExcel.Click += BtnExportToExcel_Click;
        }

        protected CoreWebView2 Driver => Browser.Driver;

        protected string SessionFile => ToolCode + ".session.json";

        protected abstract Task ProcessTask();

        protected void AddLog(string message, string type, bool flag)
        {
            Log.AddData(new Log(type, message));
            if (flag) App.Debug(message, type);
        }

        protected void SaveSession(bool isLog)
        {
            // Hands the grids' current rows to the session before the whole session is written to
            // SessionFile.
            Session.SetData(Result.Datas, Log.Datas);
            App.Save(SessionFile, Session);
        }

        //ends the listing phase
        protected void StopScrape()
        {
            Session.IsStopScroll = true;
        }

        //saves the leads not saved yet into the ticked lists
        protected void SaveToDb()
        {
            // Where(SavedLeads.Add) filters and records at once: Add returns false for a lead
            // already in the set. Only rows new since the last call pass, and they are marked
            // before SaveLeads runs.
            List<Lead> leads = Result.Datas.Where(SavedLeads.Add).ToList();
            if (leads.Count == 0) return;
            LeadStore.SaveLeads(Session, leads);
            AddLog($"Insert: {Session.JmlInsert}, update: {Session.JmlUpdate}, ignored: {Session.JmlIgnored}", "Info", true);
        }

        void LoadLists()
        {
            // A node's key is the list id, and its tick comes from Session.ListIds.
            SaveToList.Nodes.Clear();
            foreach (KeyValuePair<string, string> list in LeadStore.GetLists())
                SaveToList.Nodes.Add(list.Key, list.Value).Checked = Session.ListIds.Contains(list.Key);
        }

        void BtnAddList_Click(object sender, EventArgs e)
        {
            using (var dialog = new UIEditForm { Text = "Add list", ClientSize = new System.Drawing.Size(320, 64) })
            {
                var name = new UITextBox { Dock = DockStyle.Top };
                dialog.Controls.Add(name);
                if (dialog.ShowDialog(this) == DialogResult.OK && !string.IsNullOrWhiteSpace(name.Text))
                    SaveToList.Nodes.Add(LeadStore.AddList(name.Text), name.Text);
            }
        }

        void BtnExportToExcel_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "Excel|*.xlsx", FileName = ToolCode + ".xlsx" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ExportToExcel(dialog.FileName);
            }
        }

        public void ExportToExcel(string fileName)
        {
            using (var workbook = new XLWorkbook())
            {
                // ClosedXML builds the table's columns from Lead's public properties.
                workbook.AddWorksheet(ToolCode).Cell(1, 1).InsertTable(Result.Datas);
                workbook.SaveAs(fileName);
            }
        }
    }
}
