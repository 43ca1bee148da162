using PuppeteerSharp;
using Xunit;

namespace Manage.Web.Tests;

[Collection("site")]
public class CustomerTests
{
    private readonly SiteFixture site;

    public CustomerTests(SiteFixture site)
    {
        this.site = site;
    }

    private static Task<string[]> Names(IPage page)
    {
        return page.EvaluateExpressionAsync<string[]>(
            "$('.grid-panel tbody td[data-field=CompanyName]').map(function () { return $(this).text(); }).get()");
    }

    /// <summary>Types the date into the datebox, lets its calendar follow, and takes it with Enter.</summary>
    private static async Task PickDate(IPage page, string datebox, string date)
    {
        await page.TypeAsync(datebox + " + .textbox .textbox-text", date);
        await Task.Delay(500);
        await page.Keyboard.PressAsync("Enter");
    }

    [Fact]
    public async Task StartPageLeadsToTheCustomerListWhichADateRangeNarrows()
    {
        var (page, _) = await site.OpenStartPage();
        await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync("a[href='/Customer/Index']"));
        Assert.Contains("北方机械制造厂", await Names(page));
        Assert.Contains("华东电子有限公司", await Names(page));

        await PickDate(page, "#StartTime", "2026-03-01");
        await PickDate(page, "#EndTime", "2026-06-01");
        await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync("#btnSearch"));

        Assert.Equal(new[] { "北方机械制造厂", "南海贸易公司" }, await Names(page));
    }
}
