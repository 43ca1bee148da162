/*
 * Browser tests of the customer list, driven with PuppeteerSharp through the shared "site"
 * fixture. Each test opens the start page, follows its customer link, then searches by date,
 * opens, copies, assigns or deletes. The assertions depend on the customers the list starts with.
 * Tests that end with Assert.Empty(errors) require the fixture's collected error list to stay
 * empty.
 */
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
        // This runs jQuery in the page and returns the CompanyName cells in grid order.
        return page.EvaluateExpressionAsync<string[]>(
            "$('.grid-panel tbody td[data-field=CompanyName]').map(function () { return $(this).text(); }).get()");
    }

    private async Task<(IPage Page, List<string> Errors)> OpenCustomers()
    {
        var (page, errors) = await site.OpenStartPage();
        // Starting the navigation wait together with the click keeps the test from missing a
        // navigation that finishes quickly.
        await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync("a[href='/Customer/Index']"));
        return (page, errors);
    }

    private static Task Tick(IPage page, string name)
    {
        // The name is placed unquoted inside :contains, which matches substrings. The click
        // toggles that row's CompanyId checkbox.
        return page.EvaluateExpressionAsync($"$('.grid-panel td:contains({name})').closest('tr').find('input[name=CompanyId]').click()");
    }

    /// <summary>Types the date into the datebox, lets its calendar follow, and takes it with Enter.</summary>
    private static async Task PickDate(IPage page, string datebox, string date)
    {
        // The text is typed into the visible text input that follows the datebox element.
        await page.TypeAsync(datebox + " + .textbox .textbox-text", date);
        // The pause lets the calendar catch up with the typed date before Enter takes it.
        await Task.Delay(500);
        await page.Keyboard.PressAsync("Enter");
    }

    [Fact]
    public async Task StartPageLeadsToTheCustomerListWhichADateRangeNarrows()
    {
        var (page, _) = await OpenCustomers();
        Assert.Contains("北方机械制造厂", await Names(page));
        Assert.Contains("华东电子有限公司", await Names(page));

        await PickDate(page, "#StartTime", "2026-03-01");
        await PickDate(page, "#EndTime", "2026-06-01");
        await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync("#btnSearch"));

        // The range includes both March 1 and June 1, and the result is compared in exact grid
        // order.
        Assert.Equal(new[] { "北方机械制造厂", "南海贸易公司" }, await Names(page));
    }

    [Fact]
    public async Task CompanyNameOpensTheCustomer()
    {
        var (page, errors) = await OpenCustomers();
        // The first edit button belongs to the first row, 华东电子有限公司.
        await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync(".editbutton"));
        Assert.Contains("/customer/ViewWindow?ids=", page.Url);
        Assert.Equal("华东电子有限公司", await page.EvaluateExpressionAsync<string>("$('#CompanyName').text()"));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task CopyOfTheRowMovedToWithTheArrowKeyIsSavedUnderItsNewName()
    {
        var (page, errors) = await OpenCustomers();
        // Clicking a CreateTime cell selects the first row, and ArrowDown moves the selection to
        // the second. The copy dialog must use that moved selection. It is closed once to check
        // that no form stays behind, then opened again.
        await page.ClickAsync(".grid-panel tbody tr:first-child td[data-field=CreateTime]");
        await page.Keyboard.PressAsync("ArrowDown");
        await page.ClickAsync("#btnCopyCustomer");
        await site.WaitForLayer(page, ".layui-layer input[name=CompanyName]");
        await page.ClickAsync(".layui-layer .layui-layer-close");
        await page.WaitForFunctionAsync("() => $('.layui-layer, .layui-layer-shade').length === 0");
        Assert.Equal(0, await page.EvaluateExpressionAsync<int>("$('input[name=CompanyName]:visible').length"));

        await page.ClickAsync("#btnCopyCustomer");
        await site.WaitForLayer(page, ".layui-layer input[name=CompanyName]");
        // The copy form is filled from the row selected with the arrow key.
        Assert.Equal("北方机械制造厂", await page.EvaluateExpressionAsync<string>("$('.layui-layer input[name=CompanyName]').val()"));

        await page.EvaluateExpressionAsync("$('.layui-layer input[name=CompanyName]').val('北方机械制造二厂')");
        // Submitting saves the renamed copy as a new customer and reloads the list, so the
        // original and the copy both show.
        await Task.WhenAll(page.WaitForNavigationAsync(), page.ClickAsync(".layui-layer button[type=submit]"));
        Assert.Contains("北方机械制造厂", await Names(page));
        Assert.Contains("北方机械制造二厂", await Names(page));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task TickedCustomersAreAssignedToTheChosenUser()
    {
        var (page, errors) = await OpenCustomers();
        await page.ClickAsync("#btnAssignCustToUser");
        // With nothing ticked, a message layer answers instead of the user picker.
        Assert.Equal("请先勾选要分配的客户", await site.LayerText(page));
        await site.ConfirmLayer(page);

        await Tick(page, "华东电子有限公司");
        await Tick(page, "南海贸易公司");
        await page.ClickAsync("#btnAssignCustToUser");
        await site.WaitForLayer(page, ".layui-layer select");
        await page.SelectAsync(".layui-layer select", "王强");
        await site.ConfirmLayer(page, reloads: true);
        // next() reads the cell after CompanyName, which is SalesUser in the grid's column order.
        Assert.Equal(new[] { "王强", "王强" }, await page.EvaluateExpressionAsync<string[]>(
            "$('.grid-panel td:contains(华东电子有限公司), .grid-panel td:contains(南海贸易公司)').next().map(function () { return $(this).text(); }).get()"));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task TickedCustomerIsDeletedOnceConfirmed()
    {
        var (page, errors) = await OpenCustomers();
        await Tick(page, "西部云计算中心");
        // The delete runs only after the confirm layer is accepted, and it reloads the list.
        await page.ClickAsync("#myOnclickBtnWithString");
        await site.ConfirmLayer(page, reloads: true);
        Assert.DoesNotContain("西部云计算中心", await Names(page));
        Assert.Empty(errors);
    }
}
