/*
 * Tests the warning-rule dialog and its server endpoints. The first test runs a rule through
 * failed validation, adding, loading, renaming and deleting in the browser. The second test posts
 * straight to the endpoints. Both share one running site through the "site" collection, so each
 * test removes the rules it adds.
 */
using PuppeteerSharp;
using Xunit;

namespace Manage.Web.Tests;

[Collection("site")]
public class WarningRuleTests
{
    private readonly SiteFixture site;

    public WarningRuleTests(SiteFixture site)
    {
        this.site = site;
    }

    private static Task<string[]> RuleNames(IPage page)
    {
        // A rule's name is the text of the element that holds its checkbox.
        return page.EvaluateExpressionAsync<string[]>("$('input[name=rules]').map(function () { return $(this).parent().text(); }).get()");
    }

    [Fact]
    public async Task RuleIsAddedShownChangedAndDeletedInTheDialog()
    {
        var (page, errors) = await site.OpenStartPage();
        await site.OpenDialog(page, "#btnWarningRule", "#WarningRule .btnSave");
        // Closing and reopening checks that the dialog opens again. OpenDialog waits for the
        // backdrop to fade first.
        await page.ClickAsync("#ruleModal .modal-header .close");
        await site.OpenDialog(page, "#btnWarningRule", "#WarningRule .btnSave");

        // An empty save must show the validation message, and that message must be confirmed
        // before the form can be used.
        await page.ClickAsync(".btnSave");
        Assert.Equal("信息填写有误，请完善!", await site.LayerText(page));
        await site.ConfirmLayer(page);

        await page.TypeAsync("#Name", "机房规则");
        // Unticking a checkbox here lets the load step below check that the unticked state is
        // saved too.
        await page.EvaluateExpressionAsync("$('#CpuUse').val('90'); $('#VMEmailSlight').prop('checked', false)");
        await page.ClickAsync(".btnSave");
        await page.WaitForFunctionAsync("() => $('input[name=rules]').length === 1");
        Assert.Equal(new[] { "机房规则" }, await RuleNames(page));

        // Clicking the rule's list item loads it back into the form.
        await page.ClickAsync(".list-rule>li:nth-child(2)");
        await page.WaitForFunctionAsync("() => $('#Name').val() === '机房规则'");
        Assert.Equal("90", await page.EvaluateExpressionAsync<string>("$('#CpuUse').val()"));
        Assert.False(await page.EvaluateExpressionAsync<bool>("$('#VMEmailSlight').prop('checked')"));

        await page.EvaluateExpressionAsync("$('#Name').val('核心机房规则')");
        await page.ClickAsync(".btnSave");
        // Waiting for the single rule's text to change shows that the save replaced the rule
        // rather than adding a second one.
        await page.WaitForFunctionAsync("() => $('input[name=rules]').parent().text() === '核心机房规则'");

        await page.ClickAsync("input[name=rules]");
        await page.ClickAsync(".btnDelRule");
        await site.ConfirmLayer(page);
        await page.WaitForFunctionAsync("() => $('input[name=rules]').length === 0");
        // The server's list must be empty after the delete, not just the page.
        Assert.Equal("[]", await site.Post("/Customer/GetRuleList"));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task ServerAddsUnlessAskedToUpdateAndRefusesUnknownIds()
    {
        // An action of " " with an empty Id adds a rule. "y" marks success.
        Assert.Contains("\"y\"", await site.Post("/Customer/WarningRule", ("Name", "接口规则"), ("action", " "), ("Id", "")));
        var list = await site.Post("/Customer/GetRuleList");
        // The regex depends on Id coming right before Name in the list's JSON.
        var id = System.Text.RegularExpressions.Regex.Match(list, "\"Id\":(\\d+),\"Name\":\"接口规则\"").Groups[1].Value;

        Assert.Contains("\"y\"", await site.Post("/Customer/WarningRule", ("Name", "改名规则"), ("action", "update"), ("Id", id)));
        Assert.Contains("改名规则", await site.Post("/Customer/GetRuleInfo", ("id", id)));
        Assert.DoesNotContain("接口规则", await site.Post("/Customer/GetRuleList"));

        // An update naming an unknown id is refused with "n", and so is a lookup of that id.
        Assert.Contains("\"n\"", await site.Post("/Customer/WarningRule", ("Name", "无此规则"), ("action", "update"), ("Id", "999")));
        Assert.Contains("\"n\"", await site.Post("/Customer/GetRuleInfo", ("id", "999")));
        // The rule is removed so the shared site's rule list stays empty for the other test's
        // check.
        await site.Post("/Customer/DeleteRules", ("ids", id + ","));
    }
}
