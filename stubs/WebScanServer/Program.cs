// Stand-in of the WebScan server, for the REST client's tests and example: it serves only the
// routes that Renvoria.WebScan.RestClient calls, in memory, with its users and connectors read
// from appsettings.json and its imaging files from the folder beside it.
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.StaticFiles;

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Converters.Add(new JsonStringEnumConverter()));
var app = builder.Build();

var users = app.Configuration.GetSection("Users").Get<List<UserEntry>>() ?? new();
var connectors = app.Configuration.GetSection("Connectors").Get<List<Connector>>() ?? new();
var activeConnectorId = app.Configuration["ActiveConnectorId"];
var filesFolder = Path.Combine(app.Environment.ContentRootPath, app.Configuration["ImagingFilesFolder"] ?? "ImagingFiles");

var accessTokens = new ConcurrentDictionary<string, UserEntry>();
var refreshTokens = new ConcurrentDictionary<string, UserEntry>();
var settings = new ConcurrentDictionary<(string UserId, string Key), string?>();
var sessions = new ConcurrentDictionary<string, ScanSession>();
var contents = new ConcurrentDictionary<string, JsonElement>();
var attachmentData = new ConcurrentDictionary<string, byte[]>();
var mimeTypes = new FileExtensionContentTypeProvider();

IResult Fail(int status, string message) => Results.Text(message, statusCode: status);

object IssueTokens(UserEntry user)
{
    var access = Guid.NewGuid().ToString("N");
    var refresh = Guid.NewGuid().ToString("N");
    accessTokens[access] = user;
    refreshTokens[refresh] = user;
    return new { access_token = access, refresh_token = refresh };
}

app.MapPost("/oauth2/token", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    if (form["grant_type"] == "password")
    {
        var user = users.FirstOrDefault(u => u.UserName == form["username"] && u.Password == form["password"]);
        return user == null
            ? Fail(400, "The user name or password is incorrect.")
            : Results.Json(IssueTokens(user));
    }
    if (form["grant_type"] == "refresh_token")
    {
        return refreshTokens.TryRemove(form["refresh_token"].ToString(), out var user)
            ? Results.Json(IssueTokens(user))
            : Fail(400, "The refresh token is invalid.");
    }
    return Fail(400, "Unsupported grant type.");
});

var api = app.MapGroup("/api").AddEndpointFilter(async (context, next) =>
{
    var header = context.HttpContext.Request.Headers.Authorization.ToString();
    if (!header.StartsWith("Bearer ") || !accessTokens.TryGetValue(header["Bearer ".Length..], out var user))
    {
        return Results.Unauthorized();
    }
    context.HttpContext.Items["user"] = user;
    return await next(context);
});
UserEntry CurrentUser(HttpContext context) => (UserEntry)context.Items["user"]!;

api.MapGet("/user/getcurrentuser", (HttpContext context) =>
{
    var user = CurrentUser(context);
    return new { user.Id, user.UserName, user.Type };
});
api.MapGet("/user/getsetting", (string userId, string key) =>
    new UserSetting(key, settings.TryGetValue((userId, key), out var value) ? value : null));
api.MapPost("/user/setsetting", (string userid, UserSetting setting) =>
{
    settings[(userid, setting.Key)] = setting.Value;
    return setting;
});

api.MapPost("/scan/startSession", (HttpContext context, string? sessionId) =>
{
    var session = new ScanSession
    {
        Id = string.IsNullOrEmpty(sessionId) ? Guid.NewGuid().ToString("N") : sessionId,
        CreatedDate = DateTime.Now,
        UserName = CurrentUser(context).UserName,
        State = ScanSessionState.Scan
    };
    sessions[session.Id] = session;
    return session;
});
api.MapGet("/scan/getsession", (string sessionId) =>
    sessions.TryGetValue(sessionId, out var session)
        ? session
        : new ScanSession { Id = sessionId, State = ScanSessionState.NonExisting });
IResult FinishSession(string sessionId, JsonElement posted)
{
    if (!sessions.TryGetValue(sessionId, out var session))
    {
        return Fail(404, "Session " + sessionId + " does not exist.");
    }
    contents[sessionId] = posted;
    session.State = ScanSessionState.Done;
    return Results.Json(posted);
}
api.MapPost("/scan/finishSession", FinishSession);
api.MapPost("/scan/retrysession", FinishSession);

api.MapPost("/attachment/upload", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    var file = form.Files.FirstOrDefault();
    if (file == null || !sessions.TryGetValue(form["sessionId"].ToString(), out var session))
    {
        return Fail(400, "A file and an existing sessionId are required.");
    }
    var attachment = new Attachment
    {
        Id = string.IsNullOrEmpty(form["attachmentId"]) ? Guid.NewGuid().ToString("N") : form["attachmentId"].ToString(),
        Name = file.FileName,
        MIME = mimeTypes.TryGetContentType(file.FileName, out var mime) ? mime : "application/octet-stream",
        ContentId = form["contentId"].ToString(),
        CreationDate = string.IsNullOrEmpty(form["attachmentCreationDate"])
            ? DateTime.Now
            : DateTime.SpecifyKind(DateTime.Parse(form["attachmentCreationDate"]!), DateTimeKind.Utc)
    };
    using var data = new MemoryStream();
    await file.CopyToAsync(data);
    attachmentData[session.Id + "/" + attachment.Id] = data.ToArray();
    lock (session.Attachments)
    {
        session.Attachments.Add(attachment);
    }
    return Results.Json(attachment);
});

api.MapGet("/connector/getall", () => connectors);
api.MapGet("/connector/getbyid", (string id) => connectors.FirstOrDefault(c => c.Id == id));
api.MapGet("/connector/getactiveconnector", () => connectors.FirstOrDefault(c => c.Id == activeConnectorId));

api.MapGet("/imagingservice/getfilelist", () =>
    new DirectoryInfo(filesFolder).GetFiles().Select(f => new
    {
        f.Name,
        CreationDate = f.CreationTime,
        LastModifiedDate = f.LastWriteTime
    }));
api.MapGet("/imagingservice/getfile", (string name) =>
{
    var path = Path.Combine(filesFolder, Path.GetFileName(name));
    return File.Exists(path) ? Results.Json(File.ReadAllBytes(path)) : Fail(404, "No file named " + name + ".");
});

app.Run();

record UserEntry(string Id, string UserName, string Password, string? Type);
record Connector(string Id, string Name);
record UserSetting(string Key, string? Value);
enum ScanSessionState { Scan, Upload, Done, Error, NonExisting }
class Attachment
{
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public string MIME { get; set; } = "";
    public string ContentId { get; set; } = "";
    public DateTime CreationDate { get; set; }
}
class ScanSession
{
    public string Id { get; set; } = "";
    public DateTime CreatedDate { get; set; }
    public string? UserName { get; set; }
    public ScanSessionState State { get; set; }
    public string? Message { get; set; }
    public List<Attachment> Attachments { get; set; } = new();
}
