/*
 * Scrapes a paged list of results into Session.Targets. Each pass reads the listing elements from
 * the browser driver and turns each new one into a LeadTarget. It then finds the active page
 * number in the pagination block, builds the next-page XPath from it, and moves to that page after
 * a random pause. Each selector comes from App.ProsesCode for this tool, with a built-in value
 * used when that returns null or empty. Session carries the state shared across passes: the
 * collected targets, the limit, the page counter and the config and debug flags.
 */
using Sunny.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin;

public partial class FrmIngatlantajoloHu2 : FrmWithCallBack
{

    /// <summary>
    /// Loops until a stop condition is met. These are: no listings on a page (which also calls
    /// StopScrape), the target limit reached after a page, no active page element, or no next-page
    /// link. A missing pagination block returns straight away. The step variable records how far
    /// the run got, so the single catch can report the failing stage, and exceptions are logged
    /// rather than rethrown.
    /// </summary>
    protected async override Task ProcessTask()
    {
        int step = 0;
        // One DataList is reused for every listing; its fields are overwritten each time and only
        // their string values are handed to LeadTarget.
        DataList dataList = new DataList();
        try
        {
            while (true)
            {
                step = 2;
                // In development mode these entries are registered under code 201 on every pass,
                // before the selector lookups that follow.
                if (IsDevelopment)
                {
                    App.IsiListKode(ToolId, 201, Module1.SERT("ⷥⷞⷐⷎⷿⷴⷯⷄ⷗", 1698028537), Module1.SERT("ק״", 1290179108));
                    App.IsiListKode(ToolId, 201, Module1.SERT("⏹❕␢⍰⍺⍼⏚❡␦␥", 1336256092), Module1.SERT("⭟⭖\u2b5e\u2b57⯓⯊⯗⭛⭕⯋⯗⯄⯄⯂⯗", 434210455));
                    App.IsiListKode(ToolId, 201, Module1.SERT("하하하하하하하", 1891680244), Module1.SERT("하하하하하하하", 1869145589));
                }

                string listSelector = App.ProsesCode(ToolId, Module1.SERT("ⲵⳘⳉⳃⳤ", 20907001));
                if (string.IsNullOrEmpty(listSelector))
                {
                    listSelector = Module1.SERT("΄΄χϊωώχϰϫςϏΖΌϘώϊϙψσΆύςχϟώϙΆχϊωώχΌ϶΄ύτχχτϜςυόΆϘςωχςυόΑΑϞχϰψτυϟϊςυϘ\u0383ϫψχϊϘϘ·ΌϙώϘϞχϟϘϴϴςϟώφϘΌ\u0382϶΄ϊ", 588186539);
                }

                string paginationSelector = App.ProsesCode(ToolId, Module1.SERT("軠蜩軝覦宦", 970752157));
                if (string.IsNullOrEmpty(paginationSelector))
                {
                    paginationSelector = Module1.SERT("", 1204629592);
                }

                string activePageXPath = App.ProsesCode(ToolId, Module1.SERT("\u2DD7ⷵⷤⷜⷹⷣⷤ\u2DCFⷀⷱⷷⷹⷾⷷⷃⷵⷼⷵⷳⷤ", 1737239952));
                if (string.IsNullOrEmpty(activePageXPath))
                {
                    activePageXPath = Module1.SERT("", 1661377644);
                }

                step = 3;
                HtmlElement[] listings = await WebView2Helper.FindElementsSafe(Driver, listSelector, true);
                // An empty result stops the whole run, not just this page.
                if (listings.Length == 0)
                {
                    AddLog(Module1.SERT("", 1170711241), Module1.SERT("릊릭릥리", 1269217731), flag: true);
                    StopScrape();
                    break;
                }

                step = 4;
                foreach (HtmlElement listing in listings)
                {
                    // Uses continue rather than break, so the remaining listings are still visited
                    // but none is added; the step 11 check then leaves the loop.
                    if (Session.Targets.Count >= Session.TargetLimit)
                    {
                        continue;
                    }

                    await listing.EvaluateFunctionAsync(Module1.SERT("᠗᠒᠙᠔᠟᠐᠓᠖", 441253818));
                    dataList.Name = await listing.GetInnerTextAsync();
                    dataList.Url = await listing.GetAttributeAsync(Module1.SERT("懿懥懲懱", 1629184407));
                    step = 7;
                    // A listing with no value for the attribute is skipped; a missing name instead
                    // falls back to the URL.
                    if (string.IsNullOrEmpty(dataList.Url))
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(dataList.Name))
                    {
                        dataList.Name = dataList.Url;
                    }

                    // The name keeps only the text before the first separator. The id is the last
                    // separator-split segment of the URL, cut before its first occurrence of a
                    // second separator: a segment of the form A, separator, B yields A.
                    dataList.Name = Enumerable.First(Extensions.Split(dataList.Name, Module1.SERT("ᵛ", 244850001), StringSplitOptions.None));
                    string lastUrlPart = Enumerable.Last(Extensions.Split(dataList.Url, Module1.SERT("\uF6E4", 1965356747), StringSplitOptions.None));
                    string extId = Enumerable.First(Extensions.Split(lastUrlPart, Module1.SERT("㬗", 934558504), StringSplitOptions.None));
                    step = 8;
                    // Deduplicates by extId across all pages, so a listing seen earlier is
                    // dropped. Only new targets get a relative URL, one starting with the prefix,
                    // made absolute with UrlUtama.
                    if (Session.Targets.Count(x => x.ExtId == extId) == 0)
                    {
                        if (dataList.Url.StartsWith(Module1.SERT("\u208F", 138223776), StringComparison.Ordinal))
                        {
                            dataList.Url = UrlUtama + dataList.Url;
                        }

                        Session.Targets.Add(new LeadTarget(extId, dataList.Name, dataList.Url, ToolCode, Session.SearchKeyword));
                    }
                }

                step = 9;
                if (Session.IsDebug)
                {
                    AddLog(string.Format(Module1.SERT("⼯⼞⼘⼚⽟⼄⽏⼂⽟⽒⽟⼄⽎⼂⽟⼚⼓⼚⼒⼚⼑⼋⼌⽟⽒⽟⼮⼊⼚⼊⼚⽟⼄⽍⼂⽟⼛⼞⼋⼞", 731197311), Session.Page, listings.Length, Session.Targets.Count), Module1.SERT("펪펍펅펌", 997250019), flag: true);
                }

                step = 10;
                HtmlElement pagination = await WebView2Helper.FindElementSafe(Driver, paginationSelector, true);
                if (pagination == null)
                {
                    AddLog(BaseConfig<CT>.Current.LimitResults, Module1.SERT("", 1139756078), flag: true);
                    return;
                }

                step = 11;
                // The limit is checked only after a whole page has been processed.
                if (Session.Targets.Count >= Session.TargetLimit)
                {
                    break;
                }

                step = 12;
                HtmlElement[] activePages = await pagination.XPathAsync(activePageXPath);
                if (activePages.Length == 0)
                {
                    break;
                }

                step = 13;
                string pageNumber = await Enumerable.First(activePages).EvaluateFunctionAsync<string>(Module1.SERT("ᯍᯂᯑᯄᯠᯌᯏ", 1169068249), activePages[0]);
                step = 14;
                // int.Parse throws on non-numeric text, and the catch then logs ErrorCode:14. An
                // active page reading "3" gives a next page of "4".
                pageNumber = (int.Parse(pageNumber) + 1).ToString();
                if (IsDevelopment)
                {
                    App.IsiListKode(ToolId, 201, Module1.SERT("ྞྃ\uf6f2\uf6f4\uf6f6ྚ\uf6fd྾", 725443418), Module1.SERT("྿྄ྜྷྚ\uf6fd྾ྜྷྚྃྜྷྴྜྷྵ", 1946011342));
                }

                string nextPageXPath = App.ProsesCode(ToolId, Module1.SERT("圅垨圑坊圻坺圚垿垾圞", 704755846));
                // The template's placeholder is replaced with the next page number in both
                // branches.
                if (string.IsNullOrEmpty(nextPageXPath))
                {
                    nextPageXPath = Module1.SERT("", 330871343);
                    nextPageXPath = nextPageXPath.Replace(Module1.SERT("", 23936099), pageNumber);
                }
                else
                {
                    nextPageXPath = nextPageXPath.Replace(Module1.SERT("ﮨﮃ﮲﮴﮶ﮚ﮽ﮮ", 1791949779), pageNumber);
                }

                step = 15;
                HtmlElement[] nextPageLinks = await pagination.XPathAsync(nextPageXPath);
                if (nextPageLinks.Length == 0)
                {
                    AddLog(BaseConfig<CT>.Current.LimitResults, Module1.SERT("촢촅촍촄", 912379243), flag: true);
                    break;
                }

                step = 16;
                // Runs the first script on the link and waits a random number of whole seconds
                // between IntervalNextPageMin and IntervalNextPageMax. It then runs the second
                // script and waits a fixed 3 seconds before the page counter advances.
                await Enumerable.First(nextPageLinks).EvaluateFunctionAsync(Module1.SERT("᠍᠂᠎᠁᠏\u180eᠰᠳᠬᠥᠮᠤᠨᠧᠩᠪᠨᠧᠷ᠎᠏᠌\u180b᠏᠎᠀᠂᠁᠏᠌᠋\u180e᠏᠎᠀᠂᠁\u180b᠍᠌ᠥᠰᠳᠬᠥᠮᠤᠨ᠁᠏᠌ࠋᠬᠢᠬᠣᠬᠤᠬᠡᠬᠣ ", 188347548));
                int delaySeconds = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                await Task.Delay(delaySeconds * 1000);
                await Enumerable.First(nextPageLinks).EvaluateFunctionAsync(Module1.SERT("ᴳᴬᴳᴧᴳᴥᴳᴗᴳᴖᴳᴕᴳᴬᴧᴳᴤᴳᴥᴳᴦᴳᴞᴳᴜᴳ", 1242590520));
                await Task.Delay(3000);
                Session.Page++;
            }
        }
        catch (Exception ex)
        {
            // The message includes the last step reached, which shows which stage failed; the run
            // then ends.
            AddLog(string.Format("ErrorCode:{0} ex:{1}", step, ex.Message), Module1.SERT("丝个个丷个", 1912295000), flag: true);
        }
    }
}
