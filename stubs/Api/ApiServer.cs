// Stands in for the app's web service (http://www.videoapp.example/api/), which can't be had here.
// An ASP.NET minimal API: form posts to /api/NAME.php get JSON answers (see ApiState), "/" is a
// small page for the web view, and every other GET is a picture: a stored upload, else blank.png.
// Proxy clients' absolute-form requests (POST http://www.videoapp.example/api/login.php) reach the
// same routes, since Kestrel takes their path.
using System.Text.Encodings.Web;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;

namespace VideoApi;

public static class ApiServer
{
	public const string Site = "http://www.videoapp.example";

	static readonly JsonSerializerOptions JsonOut = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	const string Page = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>素材与活动</title></head>"
		+ "<body><h1>素材与活动</h1><p>素材与活动页面（测试用）。</p></body></html>";

	/// <summary>Builds the service with fresh state (data.json read anew, no members). args take
	/// the usual host options, e.g. "--urls", "http://127.0.0.1:8090".</summary>
	public static WebApplication Build(string[] args)
	{
		var dir = AppContext.BaseDirectory;
		var builder = WebApplication.CreateBuilder(new WebApplicationOptions
		{
			Args = [.. args, "--hostBuilder:reloadConfigOnChange=false"],
			ContentRootPath = dir,
		});
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		if (System.Reflection.Assembly.GetEntryAssembly() == typeof(ApiServer).Assembly) // run on its own: say where it listens
			builder.Logging.AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
		var state = new ApiState(Path.Combine(dir, "data.json"));
		builder.Services.AddSingleton(state);
		var blank = File.ReadAllBytes(Path.Combine(dir, "blank.png"));
		var app = builder.Build();

		app.MapGet("/", () => Results.Content(Page, "text/html; charset=utf-8"));
		app.Map("/api/{name}", async (HttpContext ctx, string name) =>
		{
			var form = new Dictionary<string, string>();
			foreach (var q in ctx.Request.Query) form[q.Key] = q.Value.ToString();
			byte[] file = null;
			if (ctx.Request.HasFormContentType)
			{
				var f = await ctx.Request.ReadFormAsync();
				foreach (var kv in f) form[kv.Key] = kv.Value.ToString();
				if (f.Files["mpic"] is { } up)
				{
					using var ms = new MemoryStream();
					await up.CopyToAsync(ms);
					file = ms.ToArray();
				}
			}
			var answer = state.Answer(name, form, file);
			return answer == null
				? Results.NotFound()
				: Results.Text(answer.ToJsonString(JsonOut), "application/json; charset=utf-8");
		});
		app.MapFallback("{*path}", (HttpContext ctx) =>
		{
			if (!HttpMethods.IsGet(ctx.Request.Method) && !HttpMethods.IsHead(ctx.Request.Method)) return Results.NotFound();
			var up = state.Upload(ctx.Request.Path.Value);
			return up != null ? Results.Bytes(up.Bytes, up.Type) : Results.Bytes(blank, "image/png");
		});
		return app;
	}

	/// <summary>Builds and starts the service listening on url (e.g. "http://127.0.0.1:0" for a
	/// free port; see Address). Stop it with StopAsync/DisposeAsync.</summary>
	public static WebApplication Start(string url)
	{
		var app = Build(["--urls", url]);
		app.StartAsync().GetAwaiter().GetResult();
		return app;
	}

	/// <summary>The address a started service listens on, e.g. "http://127.0.0.1:41234".</summary>
	public static string Address(WebApplication app) =>
		app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();

	/// <summary>The service's in-memory state (members, favourites, feedback, fan posts, uploads).</summary>
	public static ApiState State(WebApplication app) => app.Services.GetRequiredService<ApiState>();
}
