/*
 * Browser tests of the share dialog, plus one direct request to the server. The first test opens
 * the dialog from the start page and fills its user, role and organisation fields through picker
 * frames. It submits the dialog into the parent page, reopens it, and checks that the values and
 * the picker's ticks come back. Frame finds each dialog's iframe by polling the page's frames, and
 * Pick waits after each picker until only the share layer's shade is left, so the next click is
 * not blocked.
 */
using PuppeteerSharp;
using Xunit;

namespace Manage.Web.Tests;

[Collection("site")]
public class ShareTests
{
    private readonly SiteFixture site;

    public ShareTests(SiteFixture site)
    {
        this.site = site;
    }

    /// <summary>The frame whose address holds path, once it shows selector and has settled.</summary>
    private static async Task<IFrame> Frame(IPage page, string path, string selector)
    {
        // 100 tries at 100 ms each give about ten seconds, plus query time, before the
        // TimeoutException.
        for (var i = 0; i < 100; i++)
        {
            // LastOrDefault takes the newest attached frame whose address matches, so a reopened
            // dialog's new frame is used.
            var frame = page.Frames.LastOrDefault(f => f.Url.Contains(path) && !f.Detached);
            if (frame != null && await frame.QuerySelectorAsync(selector) != null)
            {
                await Task.Delay(500); // the layer's opening animation
                return frame;
            }
            await Task.Delay(100);
        }
        throw new TimeoutException(path);
    }

    /// <summary>Opens a picker from the share field, ticks the named items and confirms.</summary>
    private static async Task Pick(IPage page, IFrame share, string field, string picker, params string[] names)
    {
        await share.ClickAsync(field);
        var frame = await Frame(page, picker, "input[type=button]");
        foreach (var name in names)
        {
            await frame.ClickAsync($"input[data-name='{name}']");
        }
        await frame.ClickAsync("input[type=button]");
        // The picker is closed when its iframe is gone and exactly one shade remains, the share
        // layer's own.
        await page.WaitForFunctionAsync($"() => !document.querySelector('iframe[src*=\"{picker}\"]') && $('.layui-layer-shade').length === 1");
    }

    private static Task<string> Fields(IFrame share)
    {
        // Gives the five field values joined by '|' in this order, so one string compare covers
        // every field.
        return share.EvaluateExpressionAsync<string>("['Users', 'Roles', 'RolesName', 'Orgs', 'OrgsName'].map(function (id) { return $('#' + id).val(); }).join('|')");
    }

    [Fact]
    public async Task PicksAreSavedIntoTheParentAndComeBack()
    {
        var (page, errors) = await site.OpenStartPage();
        await page.ClickAsync("#btnShare");
        var share = await Frame(page, "/Customer/Share", "#Users");
        await Pick(page, share, "#Users", "/ResourceItem/UserIndex", "张伟", "王强");
        await Pick(page, share, "#RolesName", "/ResourceItem/RoleIndex", "销售");
        await Pick(page, share, "#OrgsName", "/ResourceItem/OrgIndex", "技术部");
        Assert.Equal("张伟,王强|2|销售|2|技术部", await Fields(share));

        await share.ClickAsync("input[value='提交']");
        // Submitting fills the parent's #ShareResource and closes every layer, so the reopen below
        // starts from a clean page.
        await page.WaitForFunctionAsync("() => $('#ShareResource').val() !== '' && !$('iframe, .layui-layer-shade').length");

        await page.ClickAsync("#btnShare");
        share = await Frame(page, "/Customer/Share", "#Users");
        // The reopened form fills its fields after the frame appears, so #Users is awaited before
        // the values are read.
        await share.WaitForFunctionAsync("() => $('#Users').val() !== ''", new WaitForFunctionOptions());
        Assert.Equal("张伟,王强|2|销售|2|技术部", await Fields(share));

        await share.ClickAsync("#Users");
        var users = await Frame(page, "/ResourceItem/UserIndex", "input[type=button]");
        // The user picker must tick exactly the users saved above, in page order.
        Assert.Equal(new[] { "张伟", "王强" }, await users.EvaluateExpressionAsync<string[]>(
            "[].map.call(document.querySelectorAll('input:checked'), function (box) { return box.getAttribute('data-name'); })"));
        // Errors holds every script error, failed response and console error from the whole run.
        Assert.Empty(errors);
    }

    [Fact]
    public async Task UnknownOrEmptyResourceHasNoItems()
    {
        // Both an unknown id and an empty id must answer an empty JSON array.
        Assert.Equal("[]", await site.Post("/Home/GetResourceItemList", ("ResourceId", "999")));
        Assert.Equal("[]", await site.Post("/Home/GetResourceItemList", ("ResourceId", "")));
    }
}
