using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using PuppeteerSharp;
using Xunit;

namespace Manage.Web.Tests;

/// <summary>
/// Starts the site with the README's start command on a free port, from a fresh copy of the built web root
/// (so no test touches tracked data), and a headless Chromium to drive it.
/// </summary>
public sealed class SiteFixture : IAsyncLifetime
{
    private Process site;
    private string webRoot;

    public string Url { get; private set; }

    public IBrowser Browser { get; private set; }

    public HttpClient Http { get; } = new HttpClient();

    public async Task InitializeAsync()
    {
        var repo = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(repo, "start.sh")))
        {
            repo = Path.GetDirectoryName(repo.TrimEnd('/'));
        }
        webRoot = Path.Combine(Path.GetTempPath(), "manage-web-" + Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(repo, "src", "Manage.Web"), webRoot);
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        Url = "http://127.0.0.1:" + port;
        site = Process.Start(new ProcessStartInfo("bash", $"start.sh {port} {webRoot}") { WorkingDirectory = repo });
        for (var i = 0; i < 120; i++)
        {
            try
            {
                if ((await Http.GetAsync(Url + "/")).IsSuccessStatusCode) break;
            }
            catch (HttpRequestException)
            {
            }
            await Task.Delay(500);
        }
        Browser = await Puppeteer.LaunchAsync(new LaunchOptions
        {
            ExecutablePath = "/usr/bin/chromium",
            Headless = true,
            DefaultViewport = new ViewPortOptions { Width = 1280, Height = 900 },
            Args = new[] { "--no-sandbox", "--disable-gpu", "--disable-background-networking", "--disable-component-update", "--no-first-run" }
        });
    }

    public async Task DisposeAsync()
    {
        await Browser.CloseAsync();
        site.Kill(true);
        Directory.Delete(webRoot, true);
    }

    /// <summary>A new page on the start page; Errors collects what the page's scripts threw or logged as errors.</summary>
    public async Task<(IPage Page, List<string> Errors)> OpenStartPage()
    {
        var page = await Browser.NewPageAsync();
        var errors = new List<string>();
        page.PageError += (_, e) => errors.Add(e.Message);
        page.Console += (_, e) =>
        {
            if (e.Message.Type == ConsoleType.Error && !e.Message.Text.StartsWith("Failed to load resource")) errors.Add(e.Message.Text);
        };
        page.Response += (_, e) =>
        {
            if ((int)e.Response.Status >= 400 && !e.Response.Url.EndsWith("/favicon.ico")) errors.Add(e.Response.Url);
        };
        page.Dialog += async (_, e) => await e.Dialog.Accept();
        await page.GoToAsync(Url + "/");
        return (page, errors);
    }

    /// <summary>Once no dialog is fading out, clicks the opener and waits until the dialog holding selector has faded in.</summary>
    public async Task OpenDialog(IPage page, string opener, string selector)
    {
        await page.WaitForFunctionAsync("() => $('.modal-backdrop').length === 0");
        await page.ClickAsync(opener);
        await WaitForLayer(page, selector);
    }

    /// <summary>The text of the layer message or dialog that the page shows next.</summary>
    public async Task<string> LayerText(IPage page)
    {
        await page.WaitForSelectorAsync(".layui-layer-content", new WaitForSelectorOptions { Visible = true });
        return await page.EvaluateExpressionAsync<string>("$('.layui-layer-content:last').text()");
    }

    /// <summary>Waits until selector shows in a layer or dialog that has finished its opening animation.</summary>
    public async Task WaitForLayer(IPage page, string selector)
    {
        await page.WaitForSelectorAsync(selector, new WaitForSelectorOptions { Visible = true });
        await page.WaitForFunctionAsync(
            "() => document.getAnimations().every(a => a.playState !== 'running' || a.effect.getComputedTiming().iterations === Infinity)");
        await Task.Delay(400);
    }

    /// <summary>
    /// Clicks the first button of the layer dialog and waits until the dialog and its shade are gone,
    /// or, where the click reloads the page, until it has reloaded.
    /// </summary>
    public async Task ConfirmLayer(IPage page, bool reloads = false)
    {
        await WaitForLayer(page, ".layui-layer-btn0");
        var reload = reloads ? page.WaitForNavigationAsync() : null;
        await page.ClickAsync(".layui-layer-btn0");
        if (reloads) await reload;
        else await page.WaitForFunctionAsync("() => $('.layui-layer-dialog, .layui-layer-shade').length === 0");
    }

    public async Task<string> Post(string path, params (string Name, string Value)[] form)
    {
        var content = new FormUrlEncodedContent(form.Select(f => new KeyValuePair<string, string>(f.Name, f.Value)));
        return await (await Http.PostAsync(Url + path, content)).Content.ReadAsStringAsync();
    }

    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from))
        {
            if (Path.GetDirectoryName(file).EndsWith("App_Data") && file.EndsWith(".json")) continue;
            File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        }
        foreach (var dir in Directory.GetDirectories(from))
        {
            if (Path.GetFileName(dir) is "node_modules" or "obj") continue;
            Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture>
{
}
