using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MyPhoneApp;
using Xunit;

public class PhoneTests
{
    public PhoneTests()
    {
        BingSearch.Start();
        new App();
    }

    private static string Screen(params string[] lines)
    {
        StringWriter screen = new StringWriter();
        // Console output is global, so text printed by transitions and the browser task during
        // these commands lands in this writer as well.
        Console.SetOut(screen);
        foreach (string line in lines)
            Phone.Run(line);
        Phone.Print();
        return screen.ToString();
    }

    private static string[] Search(string text, string list, params string[] boxes)
    {
        Screen(new[] { "tap img_Search" }.Concat(boxes).Concat(new[] { "type txt_SearchText " + text, "tap btn_Search" }).ToArray());
        DateTime limit = DateTime.Now.AddSeconds(30);
        // Results are delivered through Dispatcher.BeginInvoke, so the queue must be pumped here;
        // each RunNext waits at most 100 ms, and the loop gives up after 30 seconds.
        while (((ScrollViewer)Phone.Find("ScrollViewerResult")).Content == null && DateTime.Now < limit)
            Application.Current.RootVisual.Dispatcher.RunNext(100);
        // Titles are read by reflection because the list holds WebResult, ImageResult or
        // VideoResult objects depending on the search.
        return ((ListBox)Phone.Find(list)).ItemsSource.Cast<object>().Select(item => (string)item.GetType().GetProperty("Title").GetValue(item, null)).ToArray();
    }

    [Theory]
    [InlineData("img_Maps", "MAP SEARCH")]
    [InlineData("img_Search", "WEB SEARCH")]
    [InlineData("img_Translator", "TRANSLATOR")]
    public void HomeTileOpensItsPage(string tile, string title)
    {
        string screen = Screen("tap " + tile);
        // The SlideTransition stub prints its mode and the element's type, so this line shows the
        // tile's transition ran.
        Assert.Contains("SlideRightFadeOut MyPhoneApp.MainPage", screen);
        Assert.Contains(title, screen);
    }

    [Fact]
    public void CheckingOneSearchTypeUnchecksTheOthers()
    {
        // #6 and #7 are positions in the printed tree, so any change to the search page's layout
        // shifts these numbers.
        Assert.Contains("chk_Web [ ] Web\n      #6 CheckBox chk_Images [x] Images\n      #7 CheckBox chk_Videos [ ] Videos",
            Screen("tap img_Search", "tap chk_Images"));
    }

    [Fact]
    public void LoginControlLoadsItsLayout()
    {
        Assert.IsType<PasswordBox>(((StackPanel)new LoginControl().Content).Children[3]);
    }

    [Fact]
    public void QueriesCarryOnlyTheGivenOptions()
    {
        BingSearchContainer bing = new BingSearchContainer(new Uri("https://api.datamarket.azure.com/Data.ashx/Bing/Search/v1"));
        // The apostrophe is doubled, the null options are dropped, and 1.5 is written unquoted.
        Assert.EndsWith("Web()?Query='it''s'&Options='EnableHighlighting'&Market='en-IN'&Latitude=1.5",
            bing.Web("it's", "EnableHighlighting", null, "en-IN", null, 1.5, null, null).RequestUri.ToString());
        Assert.EndsWith("Image()?Query='cat'&ImageFilters=''", bing.Image("cat", null, null, null, null, null, "").RequestUri.ToString());
    }

    [Fact]
    public void WebSearchListsTheWebResults()
    {
        Assert.Equal(new[] { "Caring for your cat", "Why cats purr" }, Search("cat", "ListBox_Result"));
    }

    [Theory]
    [InlineData("tap chk_Images", "Cat asleep on a sofa", "Kittens and a mother cat")]
    [InlineData("tap chk_Videos", "Cat plays the piano", "Funny cat compilation")]
    public void ImageAndVideoSearchesListTheirResults(string box, string first, string second)
    {
        Assert.Equal(new[] { first, second }, Search("cat", "ListBox_ImgResult", box));
    }

    [Fact]
    public void WithNoTypeCheckedTheWebIsSearched()
    {
        Assert.Equal(new[] { "Why cats purr" }, Search("purr", "ListBox_Result", "tap chk_Web"));
    }

    [Theory]
    [InlineData("tap chk_Web")]
    [InlineData("tap chk_Images")]
    [InlineData("tap chk_Videos")]
    public void AFailedSearchListsNothing(string box)
    {
        string service = BingSearch.address;
        // BingSearch.Create builds each routed request from address, so every query now fails and
        // the list is left without items, making the read in Search throw.
        BingSearch.address = "http://nothing.invalid";
        Assert.Throws<NullReferenceException>(() => Search("cat", "ListBox_Result", box));
        BingSearch.address = service;
    }

    [Fact]
    public void TappingALinkOpensTheBrowser()
    {
        Search("purr", "ListBox_Result");
        // #15 is the printed position of the first result link once the purr search has filled the
        // list.
        Assert.Contains("browser opens http://science.example.org/purr", Screen("tap #15"));
    }
}
