using Obsalin.Shared.Lib;
using Sunny.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obsalin
{
    partial class FrmWithCallBack
    {
        private IContainer components;
        protected UITextBox Category;
        protected UITextBox LimitResults;
        protected UIComboTreeView SaveToList;
        protected UISymbolButton BtnAddList;
        protected UISymbolButton BtnRefreshList;
        protected UICheckBox IsDebug;
        protected UICheckBox IsLoadImages;
        protected UISymbolButton BtnProses;
        protected UISymbolButton BtnContinue;
        protected UISymbolButton BtnOtherOptions;
        protected UISymbolButton BtnActions;
        protected UISymbolButton BtnExportToExcel;
        protected UIProcessBar Progres;
        protected UILabel Waiting;
        protected UcBrowser Browser;
        protected UcGrid<Lead> Result;
        protected UcGrid<Log> Log;
        protected Timer timerSaveSetting;
        protected Timer timerSaveToDb;
        protected Timer TimerWaiting;

        private void InitializeComponent()
        {
            components = new Container();
            Panel top = new Panel { Dock = DockStyle.Top, Height = 100 };
            Category = new UITextBox { Location = new Point(85, 10), Width = 420 };
            LimitResults = new UITextBox { Location = new Point(640, 10), Width = 50, Text = "10" };
            IsDebug = new UICheckBox { Location = new Point(705, 10), Width = 80, Text = "Debug" };
            IsLoadImages = new UICheckBox { Location = new Point(790, 10), Width = 120, Text = "Load images" };
            SaveToList = new UIComboTreeView { Location = new Point(85, 44), Size = new Size(300, 50) };
            BtnAddList = new UISymbolButton { Location = new Point(390, 44), Width = 70, Text = "Add" };
            BtnRefreshList = new UISymbolButton { Location = new Point(465, 44), Width = 70, Text = "Refresh" };
            BtnProses = new UISymbolButton { Location = new Point(560, 44), Width = 90, Text = BaseConfig<CT>.Current.Start };
            BtnContinue = new UISymbolButton { Location = new Point(655, 44), Width = 90, Text = "Continue", Visible = false };
            BtnOtherOptions = new UISymbolButton { Location = new Point(750, 44), Width = 90, Text = BaseConfig<CT>.Current.Options };
            BtnActions = new UISymbolButton { Location = new Point(845, 44), Width = 90, Text = "Actions" };
            BtnExportToExcel = new UISymbolButton { Location = new Point(940, 44), Width = 90, Text = "Export", Visible = false };
            Progres = new UIProcessBar { Location = new Point(560, 76), Size = new Size(470, 14), Visible = false };
            Waiting = new UILabel { Location = new Point(1040, 48), Width = 100, Text = "Loading...", Visible = false };
            top.Controls.AddRange(new Control[]
            {
                new UILabel { Location = new Point(10, 13), Width = 75, Text = "Category" }, Category,
                new UILabel { Location = new Point(515, 13), Width = 120, Text = BaseConfig<CT>.Current.LimitResults }, LimitResults,
                IsDebug, IsLoadImages, new UILabel { Location = new Point(10, 47), Width = 75, Text = "Lists" }, SaveToList,
                BtnAddList, BtnRefreshList, BtnProses, BtnContinue, BtnOtherOptions, BtnActions, BtnExportToExcel, Progres, Waiting,
            });
            Browser = new UcBrowser { Dock = DockStyle.Right, Width = 420 };
            Result = new UcGrid<Lead> { Dock = DockStyle.Fill };
            Log = new UcGrid<Log> { Dock = DockStyle.Bottom, Height = 180 };
            timerSaveSetting = new Timer(components) { Interval = 5000 };
            timerSaveToDb = new Timer(components) { Interval = 10000 };
            TimerWaiting = new Timer(components) { Interval = 500 };
            Controls.AddRange(new Control[] { Result, Log, Browser, top });
            ClientSize = new Size(1200, 700);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
