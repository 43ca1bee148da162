/*
 * Tests the alert task dialog in the browser, and the server's field mapping by posting forms
 * directly. The first test adds a weekly task, reopens it to read every field back, renames it and
 * deletes it. The second posts to /Customer/Setting and reads the stored JSON through GetTaskInfo.
 * It checks the TaskType shift, the joined weekday, action and email lists, alertType and the
 * missing-id failure.
 */
using PuppeteerSharp;
using Xunit;

namespace Manage.Web.Tests;

[Collection("site")]
public class SettingTests
{
    private readonly SiteFixture site;

    public SettingTests(SiteFixture site)
    {
        this.site = site;
    }

    private Task OpenTasks(IPage page)
    {
        // OpenDialog opens the dialog with the first selector and waits for the second to appear.
        return site.OpenDialog(page, "#btnTaskSetting", "#addUserUnSetting .btnBuild");
    }

    /// <summary>Picks a value in the field's date or time input, as the browser's own picker does.</summary>
    private static async Task Pick(IPage page, string field, string value)
    {
        await page.FocusAsync(field);
        // The value is set through script, and a change event is fired so the page's handlers run
        // as they would for the browser's picker. The value is placed inside single quotes.
        await page.EvaluateExpressionAsync($"var f = $('{field}')[0]; f.value = '{value}'; f.dispatchEvent(new Event('change'))");
    }

    private static Task<string> Read(IPage page, string expression)
    {
        return page.EvaluateExpressionAsync<string>(expression);
    }

    private static Task<string[]> TaskNames(IPage page)
    {
        return page.EvaluateExpressionAsync<string[]>("$('input[name=tasks]').map(function () { return $(this).closest('li').text(); }).get()");
    }

    [Fact]
    public async Task WeeklyTaskIsAddedShownChangedAndDeleted()
    {
        var (page, errors) = await site.OpenStartPage();
        await OpenTasks(page);
        await page.ClickAsync(".btnBuild");
        // An empty task name blocks saving and shows this message.
        Assert.Equal("请输入任务名称", await Read(page, "$('#TaskDes').next('.text-danger').text()"));

        await page.TypeAsync("#TaskDes", "夜间巡检");
        await page.ClickAsync("#rdoWeekend input");
        await page.ClickAsync(".form-weekdays label:nth-child(1)");
        await page.ClickAsync(".form-weekdays label:nth-child(3)");
        await Pick(page, "#BeginDate", "2026-12-20");
        await Pick(page, "#BeginTime", "08:30");
        await page.ClickAsync("#ExecuteT");
        // The two times are picked in reverse order and read back sorted as 09:00;18:00.
        await Pick(page, "#txtSelectTime", "18:00");
        await Pick(page, "#txtSelectTime", "09:00");
        await page.ClickAsync("input[value='数据上报']");
        await page.ClickAsync("input[value='底层服务器检测']");
        await page.ClickAsync("input[name=alertType]");
        await page.TypeAsync("#SendEmail", "ops@example.com");
        await page.TypeAsync("#SendEmailPwd", "secret");
        foreach (var email in new[] { "a@example.com", "b@example.com" })
        {
            await page.TypeAsync("#txtReceiveEmail", email);
            await page.ClickAsync(".btnAddEmail");
        }
        await page.ClickAsync(".btnBuild");
        // The wait needs both conditions: the modal has closed and exactly one task is listed.
        await page.WaitForFunctionAsync("() => !$('#taskModal').hasClass('in') && $('input[name=tasks]').length === 1");
        Assert.Equal(new[] { "夜间巡检" }, await TaskNames(page));

        await OpenTasks(page);
        await page.ClickAsync(".list-task>li:nth-child(2)");
        await page.WaitForFunctionAsync("() => $('#TaskDes').val() === '夜间巡检'");
        // The radio reads 2 although the server stores taskType 1, so the dialog maps the value
        // back. The alertType box is ticked because 0 was stored.
        Assert.Equal("2|1,3|2026-12-20 08:30|2|09:00;18:00|数据上报,底层服务器检测|true|ops@example.com secret|a@example.com,b@example.com", await Read(page,
            "[$('input[name=TaskType]:checked').val(), $('input[name=weekday]:checked').map(function () { return this.value; }).get(), " +
            "$('#BeginDate').val() + ' ' + $('#BeginTime').val(), $('input[name=ExecuteType]:checked').val(), $('#ExecuteTime').val(), " +
            "$('input[name=taskAction]:checked').map(function () { return this.value; }).get(), $('input[name=alertType]').prop('checked'), " +
            "$('#SendEmail').val() + ' ' + $('#SendEmailPwd').val(), $('input[name=emails]').map(function () { return this.value; }).get()].join('|')"));

        await page.EvaluateExpressionAsync("$('#TaskDes').val('夜间巡检二')");
        // An update keeps the task's id and only the name changes.
        await page.ClickAsync(".btnUpdateTask");
        await page.WaitForFunctionAsync("() => !$('#taskModal').hasClass('in') && $('input[name=tasks]').closest('li').text() === '夜间巡检二'");

        await OpenTasks(page);
        await page.ClickAsync("input[name=tasks]");
        await page.ClickAsync(".btnDelTask");
        await site.ConfirmLayer(page);
        await page.WaitForFunctionAsync("() => $('input[name=tasks]').length === 0");
        // An empty list here requires that no other task exists in the store.
        Assert.Equal("[]", await site.Post("/Customer/GetTaskList"));
        Assert.Empty(errors);
    }

    [Fact]
    public async Task ServerStoresTheFormUnderTheNamesTheDialogReads()
    {
        (string, string)[] Form(string action, string taskId, params (string, string)[] rest) =>
            new[] { ("action", action), ("taskId", taskId), ("TaskDes", "接口任务"), ("BeginDate", "2026-12-20"), ("BeginTime", "08:30"),
                ("ExecuteType", "1"), ("Timeout", "15"), ("SendEmail", "ops@example.com"), ("SendEmailPwd", "pw") }.Concat(rest).ToArray();

        // Repeated fields bind as arrays in posted order, so weekday 1 then 0 is stored as "1;0".
        // alertType "1" is still stored as 0.
        Assert.Contains("\"y\"", await site.Post("/Customer/Setting", Form("", "0", ("TaskType", "2"), ("weekday", "1"), ("weekday", "0"),
            ("taskAction", "数据上报"), ("taskAction", "交付组异常检测"), ("alertType", "1"), ("emails", "a@x.com"), ("emails", "b@x.com"))));
        // The regex takes the id from the list JSON and relies on TaskID coming before TaskDes.
        var id = System.Text.RegularExpressions.Regex.Match(await site.Post("/Customer/GetTaskList"), "\"TaskID\":(\\d+),\"TaskDes\":\"接口任务\"").Groups[1].Value;
        var info = await site.Post("/Customer/GetTaskInfo", ("id", id));
        Assert.Contains("\"taskType\":1,\"weekday\":\"1;0\",\"beginDate\":\"2026-12-20\",\"beginTime\":\"08:30\",\"executeType\":1,\"timeout\":\"15\"", info);
        Assert.Contains("\"taskAction\":\"数据上报;交付组异常检测\",\"alertType\":0,\"Email_From\":\"ops@example.com\",\"Email_Pwd\":\"pw\",\"Email_Tos\":\"a@x.com,b@x.com\"", info);

        // This update omits weekday, taskAction and alertType, and the checks that follow show
        // them stored as "" and null. The posted task replaces the stored one whole.
        Assert.Contains("\"y\"", await site.Post("/Customer/Setting", Form("update", id, ("TaskType", "1"))));
        Assert.Contains("\"taskType\":0,\"weekday\":\"\"", await site.Post("/Customer/GetTaskInfo", ("id", id)));
        Assert.Contains("\"taskAction\":\"\",\"alertType\":null", await site.Post("/Customer/GetTaskInfo", ("id", id)));

        // Id 999 must not exist, so both the update and the read answer "n".
        Assert.Contains("\"n\"", await site.Post("/Customer/Setting", Form("update", "999", ("TaskType", "1"))));
        Assert.Contains("\"n\"", await site.Post("/Customer/GetTaskInfo", ("id", "999")));
        // The ids are sent with a trailing comma, as the pages send them, and the task is removed
        // again.
        await site.Post("/Customer/DeleteTasks", ("ids", id + ","));
    }
}
