/*
 * Drives a two-phase lead scrape of the ingatlantajolo.hu site inside an embedded WebView2
 * browser, with a session that survives restarts. The constructor restores the saved session into
 * the grids and controls. A browser callback then navigates to the chosen category and runs the
 * listing phase (ProcessTask), which fills Session.Targets. GetDetail then visits each target in
 * turn, reads the name and phone, and keeps the lead only when the phone passes the prefix filter.
 * Session.LastProcess holds the DetailPhase marker while the detail phase is under way, so a later
 * launch can offer to resume it through ResumeDetail.
 */
using Microsoft.Web.WebView2.Core;
using Obsalin.Shared;
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Obsalin
{
	public partial class FrmIngatlantajoloHu2 : FrmWithCallBack
	{
		public FrmIngatlantajoloHu2()
		{
			ToolId = "IngatlantajoloHu";
			ToolCode = "IngatlantajoloHu";
			UrlUtama = "https://ingatlantajolo.hu";
			Account = Environment.UserName;
			Text = ToolCode;

			// App.Load receives a fresh AppSession built from ToolCode and Text as its second
			// argument, so the form has a session object to work with when the session file gives
			// none.
			Session = App.Load(SessionFile, new AppSession(ToolCode, Text, new AppSettings()));
			// The session may have been saved while a run was active, so the processing flag is
			// cleared before any handler can read it.
			Session.IsProcessing = false;
			// Previously collected results and log lines are replayed into their grids so the form
			// reopens in the state where it was saved.
			Session.Results.ForEach(Result.AddData);
			Session.Logs.ForEach(Log.AddData);
			Category.Text = Session.Category;
			LimitResults.Text = Session.TargetLimit.ToString();
			IsDebug.Checked = Session.IsDebug;
			IsLoadImages.Checked = Session.IsLoadImage;
			BtnExportToExcel.Visible = Result.Datas.Count > 0;
			// Continue is offered only when the saved LastProcess equals the DetailPhase marker.
			// Browser_CallBack sets that marker just before GetDetail starts, and GetDetail clears
			// it when its loop ends, so the marker survives only if the app was closed during the
			// detail phase.
			BtnContinue.Visible = Session.LastProcess == DetailPhase();
			// InitFilter needs Session.Cfg, so it has to run after the session is loaded.
			InitFilter();

			BtnProses.Click += BtnProses_ClickAsync;
			BtnContinue.Click += (s, e) => ResumeDetail();
			BtnOtherOptions.Click += BtnOtherOptions_Click;
			Browser.CallBack += Browser_CallBack;
		}
		/// <summary>
		/// Opens the settings dialog modally on the shared Session object, then saves the session
		/// and applies InitFilter again, because FilterUrls may have changed in the dialog.
		/// </summary>
		private void BtnOtherOptions_Click(object sender, EventArgs e)
		{
			using (var frm = new FrmIngatlantajoloHuSetting(Session))
			{
				frm.ShowDialog(this);
			}
			SaveSession(false);
			InitFilter();
		}
		/// <summary>
		/// Handles the browser's callback; as an async void event handler it runs the listing phase
		/// and the detail phase back to back. It exits at once unless a run is active and
		/// IsStopScroll is false. ResumeDetail sets IsStopScroll to true, so during a resumed run a
		/// callback does not restart the listing phase.
		/// </summary>
		private async void Browser_CallBack(object sender, EventArgs e)
		{
			SetStoppedUI();
			if (!Session.IsProcessing || Session.IsStopScroll)
			{
				return;
			}
			// Which image-request filter list is installed depends on IsLoadImage: an empty array
			// when images are allowed, otherwise a one-element array.
			Browser.InitFilterUrl(Session.IsLoadImage ? new string[0] : new[] { "" }, CoreWebView2WebResourceContext.Image);
			Waiting.Visible = true;
			TimerWaiting.Start();
			await Browser.Navigate(new Uri(new Uri(UrlUtama), Session.Category).AbsoluteUri);
			SetStoppedUI();
			await ProcessTask();
			// The resume marker is stored after the listing phase has produced the targets and
			// before the detail phase consumes them.
			Session.LastProcess = DetailPhase();
			await GetDetail();
		}
		/// <summary>
		/// Works through Session.Targets from the front until the list is empty or IsProcessing
		/// turns false. Each target is removed from the session after its attempt, so the persisted
		/// list always holds only the targets that are still pending. ResumeDetail calls this
		/// method directly, so the driver may not exist yet and is created on demand.
		/// </summary>
		private async Task GetDetail()
		{
			if (Driver == null)
			{
				await Browser.InitDriver("");
			}
			string nameXPath = App.ProsesCode(ToolId, "DetailName");
			string phoneXPath = App.ProsesCode(ToolId, "DetailPhone");
			// FilterPhoneInitial is split into accepted phone prefixes. If the setting is an empty
			// string, Split yields one empty entry, and StartsWith with an empty prefix is true,
			// so every lead is kept, including leads whose phone element was not found.
			string[] phoneInitials = Session.Cfg.FilterPhoneInitial.Split(Module1.SERT("풸", 1301992579), StringSplitOptions.None);
			// The maximum is the count of targets still pending, so on a resume the bar covers
			// only the remainder. Each pass of the loop removes one target and calls StepProgress
			// once, so Value never exceeds Maximum.
			Progres.Maximum = Session.Targets.Count;
			Progres.Value = 0;
			Progres.Visible = true;
			while (Session.IsProcessing && Session.Targets.Count > 0)
			{
				LeadTarget target = Session.Targets[0];
				try
				{
					await Browser.Navigate(target.Url);
					var name = await WebView2Helper.FindElementSafe(Driver, nameXPath, true);
					var phone = await WebView2Helper.FindElementSafe(Driver, phoneXPath, true);
					// A missing phone element yields empty text rather than an exception.
					string phoneText = phone == null ? "" : await phone.GetInnerTextAsync();
					// An ordinal prefix match: with prefixes "06" and "+36", the text "0630..." is
					// kept and "3630..." is dropped.
					if (phoneInitials.Any(p => phoneText.StartsWith(p, StringComparison.Ordinal)))
					{
						// The name read from the detail page takes precedence; the name stored on
						// the target from the listing phase is used only when the detail XPath
						// finds nothing.
						Result.AddData(new Lead(target.ExtId, name == null ? target.Name : await name.GetInnerTextAsync(), target.Url, target.ToolCode, target.Keyword, phoneText));
					}
				}
				catch (Exception ex)
				{
					// A failure on one detail page is logged, and the loop continues with the next
					// target.
					AddLog("GetDetail " + target.Url + ": " + ex.Message, "Error", true);
				}
				// The removal sits outside the try block, so a target that threw is dropped too,
				// and the loop cannot stall on one bad URL.
				Session.Targets.Remove(target);
				StepProgress();
				// The pause is a random whole number of seconds between IntervalDetailMin and
				// IntervalDetailMax, multiplied by 1000 for Task.Delay's milliseconds; e.g. min 3
				// and max 7 gives a pause of 3 to 7 seconds for each page.
				await Task.Delay(new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax) * 1000);
			}
			// Clearing the marker after the loop ends means Continue will not be offered on the
			// next launch.
			Session.LastProcess = "";
			AddLog("Leads: " + Result.Datas.Count, "Info", true);
			SaveToDb();
			SetReadyUI();
		}
		/// <summary>
		/// Restarts only the detail phase, using the targets left in the saved session. It puts the
		/// UI into its running state by hand, because Browser_CallBack, which normally leads into
		/// GetDetail, is skipped.
		/// </summary>
		private void ResumeDetail()
		{
			BtnContinue.Visible = false;
			if (Session.LastProcess == DetailPhase())
			{
				Category.Enabled = false;
				LimitResults.Enabled = false;
				SaveToList.Enabled = false;
				BtnOtherOptions.Enabled = false;
				BtnActions.Enabled = false;

				Progres.Visible = true;
				BtnExportToExcel.Visible = false;

				Session.IsProcessing = true;
				// Setting IsStopScroll to true makes Browser_CallBack return early, so a browser
				// callback during the resumed run does not start the listing phase again.
				Session.IsStopScroll = true;
				BtnProses.Text = BaseConfig<CT>.Current.Stop;
				BtnProses.Enabled = true;
				// These timers are enabled only while a run is active; SetReadyUI disables them
				// again.
				timerSaveSetting.Enabled = true;
				timerSaveToDb.Enabled = true;

				GetDetail();
			}
		}
		void StepProgress()
		{
			Progres.Value += 1;
		}

		/// <summary>
		/// Returns a fixed marker string. It is stored in Session.LastProcess for the detail phase
		/// and compared with it in the constructor and in ResumeDetail.
		/// </summary>
		public static string DetailPhase()
		{
			return "p3a7e0c58d14bf92ap6e1d07b2c9f4a85";
		}
		public static string pb841154fep3f19e9pb092ed339dpp2d()
		{
			return "pbp40e4297f30b349f5be7df4df727p1";
		}
		public static string p6b46b0b8dpfp2d0bd8e63a9d23p012c()
		{
			return "dbcd62b6e50ad02c17c89333e2c4c1aa";
		}
		public static string p1b78pe79077b07d110c9p113e204b35()
		{
			return "pdd9pa38e35c01b80d65fe96cc87df02";
		}
		public static string pf16dd12a04286c4305626a0d0696da0()
		{
			return "p4b9dcc9p225f0f4b7254d2c26004db0";
		}
		public static string pbe09ae4244ee4f6ap2484b289p9f931()
		{
			return "p7b7apc0bde3dbc9d4aeea01e4851p7c";
		}
		public static string pc49f2pfd8f1edp948784a5200ea0979()
		{
			return "bb5dd5caca85936341c9bad9589cc7ee";
		}
		public static string b9795462f37e7f7d2b9a89ceec7cec4e()
		{
			return "p6943060f2e6p86ba6e45f5b1ccb63cc";
		}
		public static string pf1701da58ped1a4e4dpdaeeec71fcea()
		{
			return "pc02pf0c9200689997186a055d9953d9";
		}
		public static string p47d21e8d1adb22f7bf89p29d10epa08()
		{
			return "c53ce6adebb699bc117159613741a97d";
		}
		public static string p4p6f21f9dcff7fa77951p9fbpaa498c()
		{
			return "p5pbd1c446fa3d60f6643bcda8f1e2b4";
		}
		public static string pf60b5ec7e29664556e5e6e24ab0d9e2()
		{
			return "p953p0epdacf02eb1p1e6fafcfa2d864";
		}
		public static string p60d3c21p9c8fpf235b914391352896d()
		{
			return "pae77ae5p634c351c0apfp8d6373c67d";
		}
		public static string fc608242dae91a4c3636604057a0a642()
		{
			return "pbdd0578c3560b95pf1c1de7a0d18a55";
		}
		public static string ad184a252b0a9d185a11bd1177a921b4()
		{
			return "p79e0a6597paf8774197fp485845e62d";
		}
		public static string p7ed91b01ca88p45d5c21d74p9599e07()
		{
			return "pd0p6158807392219da8p207297a5533";
		}
		public static string pea61612p1ff6cfd46ed55c39becb7da()
		{
			return "p57a0a3d32af31p50ffp75330c5pf1p0";
		}
		public static string p9835afa06bd5apdppdp194bapa1439b()
		{
			return "pd15bb4e354201afp8043ac0b31cf4p5";
		}
		public static string p7pc5ff8accba515p3cc1f572da8aece()
		{
			return "a1b46acea1be4b82b8b0ae74331a889d";
		}
		public static string d944867bcd60d60dee29b6ac02c379db()
		{
			return "c4890ecf971e06880e9f2c294e5c74cd";
		}
		public static string p8ec1f9ad3641d5b34fbe2dae88401bc()
		{
			return "pc2e4p1448p36p3c82p5f221bpde2ef6";
		}
		public static string p4d1ac349073c46994f71ccc873pffpp()
		{
			return "e9c2a6ef9eb00857baccfc0830381f90";
		}
		public static string p62f752228ff3fb807p8cd694pc945ff()
		{
			return "pf7876008476e3e45ea3c74501f3bbd6";
		}
		public static string c51bfaa30256b81a45e63edc8047af23()
		{
			return "p2bf1abb707f22e41fp15ee94660fe8p";
		}
		public static string eac632fc874ec287b49ffc13908459c1()
		{
			return "cd715b2f48828b99ef6065282871c572";
		}
		public static string p6463f909efd68356ee090f995958p38()
		{
			return "b442b0feb8b65e7648cc5fb5c36d2f10";
		}
		public static string peac791b192d622e97368a539786efe1()
		{
			return "ppc73c309a198c6fe46edd1a1pppeap1";
		}
		public static string pp07de2aa0c26e954a10ae7f772152cd()
		{
			return "p3fb6e7445e4a66a33abbbfcd4f85ffc";
		}
		public static string pfbb1p4cbdcc2617ad69ffpb6475fa60()
		{
			return "p40p4015f178ad631443e4f1df90ca8b";
		}
		public static string p6670bpd6561fe97paf5a9p6670d63da()
		{
			return "pd906584d3ab1p4312020fda18d128de";
		}
		public static string pp3ce476ad6b55ped2761e1pp648ba7p()
		{
			return "p34adde3ff54e40872e4c223p358bcc7";
		}
		public static string c26873b125f846403116213f2641a508()
		{
			return "pbe2a46a8b0845eb0c69efda01dp0fp6";
		}
		public static string d3c2ba5ba5dfe17e9fab29fcd2b93630()
		{
			return "pbpp3eef9abcace9add0c79b8c823p3d";
		}
		public static string pp3ecbefe63f4bdc4p3472681cep3ff0()
		{
			return "f3c95a9c7c61afd56b25db2ac98bd9da";
		}
		public static string pp1ded9ce4bp0c43234413p28980a4p2()
		{
			return "df441b7a50291fb1bb0c1d618c2ef476";
		}
		public static string pap3b76p286f6afpa8ad45587b7f0bpe()
		{
			return "ca2b6f26cb841f57200bb6c271946933";
		}
		public static string p84188p1727c56b41a6papa1f448p591()
		{
			return "pfa99d4ffb3499340eda6a7p84d09c15";
		}
		public static string a1d71f066b22f8bf8f94b8b3668dfb13()
		{
			return "c7858ac5f07680d719cea3362cd541dc";
		}
		public static string b1c214d137406ff6ff54cc9afbfe3b2b()
		{
			return "ppb22f7c629436c1162b99b32ee2912a";
		}
		public static string p3ed5f2p1ec0180daf8135dadd5a71eb()
		{
			return "pdc771f69ffa6a90aaa50p0a0e4c6929";
		}
		public static string pe4d4de2015c31d66fappfe9104dad66()
		{
			return "p582da3bp57249829f98e6f3f077640a";
		}
		public static string p0f6360e55d3c2p56a39396fp24p19b1()
		{
			return "a11f462c0ed5bcb15a2aaf789a256337";
		}
		public static string a2773d6593694e17e1925bc9900d4b84()
		{
			return "pead4bd897ca39e0666pf020aa3a4ade";
		}
		public static string cbc2004c55ac020b8e64d9c82dec702b()
		{
			return "p82553pe119581c6ad924dc2b16ed582";
		}
		public static string pp9c74b27p5d1cd72p422e25b8df97aa()
		{
			return "p1cc5p88290240aa98191452f9p4af6b";
		}
		public static string p4dc7e097a5202d952e51p121d9ff325()
		{
			return "p321dcd7f27bc1a7b0dp2e2a6e521476";
		}
		public static string ppaepe1140f6411bp6f99958dp44412e()
		{
			return "eec3dfb7559b393a4eda782259da53ac";
		}
		public static string p40b3eabf582d92b0pae0aac9bce2b28()
		{
			return "cf3f2a7ec62845affd8c527c5edbd6e5";
		}
		public static string p29p873608p50adae30epa665e0cd248()
		{
			return "p48577b3ac703pd3181fcp6def74fbf2";
		}
		public static string p9ecaaac1ca4fe2cb1926d161adb9a9b()
		{
			return "d8bedc6d448eb6981062c6526eec7fb3";
		}
		public static string p3663925405e60cfdpe7939f56pfd820()
		{
			return "p5c23edccfpe98cf3app73d97c173b43";
		}
		public static string p9684ep09a0da4b07bfd5015cfb93bcb()
		{
			return "p7c14ep03ppeep2fafpd32390feb23d8";
		}
		public static string dba473e40ca2fbd084be6f1b2dd7d30f()
		{
			return "ppbf26858360cd8d54b6pp54158fddp4";
		}
		public static string pc57507eef65258pe88fbeef5b6f763f()
		{
			return "c68b92058844cad77d19124a26187b06";
		}
		public static string p7c0cp55fd1b752af552dfa5pcd36312()
		{
			return "d22d2e75cc368369f67d4a3e5337a518";
		}
		public static string e4e41de8d0801708a8f390c4fd6a28e8()
		{
			return "pf408cba72a57c77pb1f5e45dp3ffdf9";
		}
		public static string e08ef206bce7b2a1c5f85d3a150f592a()
		{
			return "c498978f9a0257ba6adc568264a25c73";
		}
		public static string cb547b00fd858c9fc5d04ff079e37251()
		{
			return "bcc2e21a11f284c3ca4ed2b0bec58984";
		}
		public static string p8e263da7a37bcf738803b9pa0d7ep68()
		{
			return "p808464a515f6d311315b540aa56a028";
		}
		public static string ba6927511827a344e8b436141f66e63b()
		{
			return "pb7a63224c9886ca4pe25d6b2pcd79bf";
		}
		public static string pba1eca8b9ae26292694d429789caa2a()
		{
			return "pd33014109f77b9pp261c2c90dc35205";
		}
		public static string a0ef56d00cfc6d9cac3e4a7d210d765a()
		{
			return "pf5ace893fdd215e5c12663b3d2a82f9";
		}
		public static string pe7b8p7d2640b374bea339686f48d6cd()
		{
			return "pp92d8pa858a5afa75fac3e0aaad80pc";
		}
		public static string e1f7bbc10949166da4db013ea9c7f1fe()
		{
			return "pf15c95a339df854d5d0a436c934p5f8";
		}
		public static string fb574096419c5b978e8d32bbc848b027()
		{
			return "p63abf89cpbaap23a9e00779c52p2568";
		}
		public static string fcb7f027362370f2ff6462068f6171bb()
		{
			return "p05b0f1307431b6a70dfdp0a8813d748";
		}
		public static string d2e11928f4762127759e1d4644acb179()
		{
			return "p71pdec3eb08c2a09a3p1fcba878f2ef";
		}
		public static string p60p5faff3pc8a62c85cd3f6ec31c015()
		{
			return "p2144ec35690dppaep5p03bada3a2c45";
		}
		public static string p38f190821f964d770eec3fef8a0fe1e()
		{
			return "pf1eb9e429f9049015pcbp52p46bd05e";
		}
		public static string p2008c11p00a2c0294ebc483a7p3c0e0()
		{
			return "p7a87p1218a24af8p1afdpde3102pc89";
		}
		public static string p4paeaf9p839f23cb9a5872pecb6c598()
		{
			return "pp2p4b9b9476a580p0ea046bcf78edbp";
		}
		public static string pca309033e66530b9b53pbe738pa195a()
		{
			return "p0d82e6b38f506b86ad6086b263ce518";
		}
		public static string p7e353f632e7fp1281d3fa502d25fdb4()
		{
			return "pp6c809b290995ep15e6618a135371a7";
		}
		public static string p511ddf6c2058a66e2b0b9e8255bf14f()
		{
			return "ca462d0b8aa12cb9d37c2607426e63bb";
		}
		public static string pc506b6017d70c6dba34724d2d0b2d59()
		{
			return "b83b93d82611fce7777d446953a1de41";
		}
		public static string pcebeb4fc8826f0e92pde8f25daee11d()
		{
			return "p03734678a2c4ap234a06b2a7aa0ffpb";
		}
		public static string ff91b421a333d7a6cc81114ffa0b3ec0()
		{
			return "p387a960be6pbe71pf1b798pc8pb2f5f";
		}
		public static string pf49d61396a7e0cd696d89pe81a82d0c()
		{
			return "pa38a06899e8c94apd0499ep4ad83546";
		}
		public static string e57ca2dc4188f21aca96d5f38243c6b2()
		{
			return "p8p5bd8c084e47ba6f2f641p4b6pfed1";
		}
		public static string cebccaacc6af8c66b730d0cf1e31fea0()
		{
			return "baa372a5a46734f6f5dd044d770864ef";
		}
		public static string p4489c72d8p3fp80c232c10b98cp1200()
		{
			return "pp32df22abcaa5281d415e2dep2743fc";
		}
		public static string c246d17701c6e29fd170931991a2f1c7()
		{
			return "pdapdde45af884pb23cpd6a3c6d118da";
		}
		public static string cd9c1f9f90dc8dc6b0f91e679b50a3eb()
		{
			return "b6560b836cd095da289f559d9058598c";
		}
		public static string p9e127cb5ca2d62ecd1c04ec81db059f()
		{
			return "de9dedde9a2a1626b7d32f07ee9d7a21";
		}
		public static string p5cd008fp570245e79p5ed7cb04afpee()
		{
			return "f71b13a31d3ed738e4fab99bdd88d6f7";
		}
		public static string pbdp864f5160344c9e48b53be999a8be()
		{
			return "p57b88c337bp014p647ep7cf3873ea7b";
		}
		public static string p8b082d67a63ecfb61d3ep7pfecp88d9()
		{
			return "p0be0efapf8247bd7aa8d762b5376fe4";
		}
		public static string a475bbbf5e7b19c228c205346a435b45()
		{
			return "d76525c65589749bd2444b42279a0f9a";
		}
		public static string dc74b891639e3d637fe88e163a55457b()
		{
			return "pf5c185p897931c6pf2e56p89b088287";
		}
		public static string pf5p88epcp96f2411111p5p28e80a79e()
		{
			return "p4464dc2103d7pc0dc03b30e25a099p2";
		}
		public static string pfpde84346192d819038d5ccc421e4ff()
		{
			return "p18cpfp580cp9f6558d1c628af7e9fb1";
		}
		public static string pdb7675efbefd910pdbdb380ecd37p6c()
		{
			return "p10ab846p2d8cc93ccep0aa26a4aa23p";
		}
		public static string a30e5f81fcba3b6ba2b9f8104005ccd9()
		{
			return "dda916bb657406915318e46c023a3274";
		}
		public static string p14df7cea0p54ppef5dep15a222d2fp5()
		{
			return "p465p74aeddb191ff20aebpb05fcppc5";
		}
		public static string f7255cbb86d7d90abfcf7a03ce611e2d()
		{
			return "d5e960bf9bbb8042946b94f651549acd";
		}
		public static string pf389236e15a8be5pf9dp21p1epfd04f()
		{
			return "cac044214ade82284d4c0d63eb5ca9a2";
		}
		public static string pde51afca5f8ea83508cc901p206335a()
		{
			return "p25938582a7f55df1730ef33b70ba2b8";
		}
		/// <summary>
		/// Installs URL request filters from the semicolon-free setting FilterUrls, split on a
		/// separator, for every resource context. Nothing is applied when the setting is null or
		/// empty.
		/// </summary>
		void InitFilter()
		{
			if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
			{
				string[] urls = Session.Cfg.FilterUrls.Split(new string[] { Module1.SERT("\uE37A", 759882502), }, StringSplitOptions.None);
				Browser.InitFilterUrl(urls, CoreWebView2WebResourceContext.All);
			}
		}
		/// <summary>
		/// Hides the waiting indicator and stops its timer. Browser_CallBack calls this both on
		/// entry and after navigation.
		/// </summary>
		void SetStoppedUI()
		{
			TimerWaiting.Stop();
			Waiting.Visible = false;
		}
		/// <summary>
		/// Returns the form to idle after a run: it clears both run flags, enables the inputs, and
		/// shows Export only when there are results. It also turns off the periodic save timers, so
		/// it stamps LastUpdate and saves the session itself one final time.
		/// </summary>
		void SetReadyUI()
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
			BtnProses.Text = BaseConfig<CT>.Current.Start;
			BtnProses.Enabled = true;

			Progres.Visible = false;
			BtnExportToExcel.Visible = Result.Datas.Count > 0;

			timerSaveSetting.Enabled = false;
			timerSaveToDb.Enabled = false;

			Session.LastUpdate = DateTime.Now;
			SaveSession(false);
		}
	}
}
