// Stands in for the bot's language-model server (an outside server that can't be had here): POST /api/generate takes
// {model, prompt, stream} and answers from the prompt it is given: the context passage the bot puts into the prompt
// ("Info: ... Jetzt beantworte die folgende Anfrage: ..."), or the prompt itself when it carries none; streamed word by
// word as JSON lines with a "response" field, or as one JSON object when stream is false.
using System.Text.Json;
using System.Text.RegularExpressions;

public static class BotLLMServer
{
    /// <summary>Starts the server on the given address (e.g. http://127.0.0.1:11434) and returns it running.</summary>
    public static WebApplication Start(string url)
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.WebHost.UseUrls(url);
        builder.Logging.ClearProviders();
        var app = builder.Build();
        app.MapPost("/api/generate", async (HttpContext http) =>
        {
            var request = await JsonSerializer.DeserializeAsync<JsonElement>(http.Request.Body);
            string model = request.TryGetProperty("model", out var m) ? m.GetString() : null;
            string prompt = request.TryGetProperty("prompt", out var p) ? p.GetString() ?? "" : "";
            var context = Regex.Match(prompt, @"Info: (.*) Jetzt beantworte die folgende Anfrage:", RegexOptions.Singleline);
            string answer = context.Success ? context.Groups[1].Value : prompt;
            http.Response.ContentType = "application/x-ndjson";
            if (request.TryGetProperty("stream", out var s) && s.ValueKind == JsonValueKind.False)
            {
                await http.Response.WriteAsync(JsonSerializer.Serialize(new { model, response = answer, done = true }) + "\n");
                return;
            }
            foreach (var word in Regex.Split(answer, @"(?<=\s)"))
            {
                await http.Response.WriteAsync(JsonSerializer.Serialize(new { model, response = word, done = false }) + "\n");
                await http.Response.Body.FlushAsync();
            }
            await http.Response.WriteAsync(JsonSerializer.Serialize(new { model, response = "", done = true }) + "\n");
        });
        app.Start();
        return app;
    }

    public static void Main(string[] args) => Start(args.FirstOrDefault() ?? "http://127.0.0.1:11434").WaitForShutdown();
}
