// Stand-in for the rental-guest API server. It serves the routes of 001_Core/src/Core/Data/IApiService.cs
// from a data folder (data/ next to the binary, or --data <folder>; --areas <file> takes the explore areas
// from another file of that folder, e.g. areas-one.json) and keeps the state of one run in
// memory. Start: dotnet run --project stubs/Api -- --urls http://127.0.0.1:5080
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder(args);
var store = new Store(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data"), builder.Configuration["areas"] ?? "areas.json");
var app = builder.Build();

app.MapPost("/auth/token", async (HttpContext context) =>
{
    var form = await context.Request.ReadFormAsync();
    string error;
    var session = store.SignIn(context.Request.Headers["X-CHANNEL"].ToString(), FormValue(form, "Username"), FormValue(form, "Password"), out error);
    if (session == null)
        return Results.Json(new { error = "invalid_grant", error_description = error }, statusCode: 400);

    return Results.Json(new { access_token = session.Token, token_type = "bearer" });
});

app.MapGet("/api/explore/area/all", () => Results.Json(store.Areas()));

app.MapGet("/api/guest/mystay", (HttpContext context) =>
{
    var session = Authorize(context);
    return session == null ? Results.Unauthorized() : Json(store.MyStay(session));
});

app.MapGet("/view/search/{keyword}", (HttpContext context, string keyword) =>
{
    return Authorize(context) == null ? Results.Unauthorized() : Json(store.Search(keyword));
});

app.MapPost("/api/analytics/track", async (HttpContext context) =>
{
    if (Authorize(context) == null)
        return Results.Unauthorized();

    var count = store.Track(JsonNode.Parse(await new StreamReader(context.Request.Body).ReadToEndAsync()));
    return Results.Text("received " + count + " events");
});

// The events received so far, to look at from outside the app; no token, the app never reads them.
app.MapGet("/api/analytics/track", () => Json(store.AnalyticsEvents()));

// Multipart: the "data" field is a GuestBookRequest as JSON, the file part (entry.jpg) the photo.
app.MapPost("/api/guest/guestbook/submit", async (HttpContext context) =>
{
    var session = Authorize(context);
    if (session == null)
        return Results.Unauthorized();

    var form = await context.Request.ReadFormAsync();
    byte[] photo = null;
    if (form.Files.Count > 0)
    {
        using (var memory = new MemoryStream())
        {
            await form.Files[0].CopyToAsync(memory);
            photo = memory.ToArray();
        }
    }

    return Json(store.SubmitGuestBook(session, form["data"].ToString(), photo, BaseUrl(context)));
});

// The uploaded guest book photos; no token, as an image loader sends none.
app.MapGet("/media/guestbook/{name}", (string name) =>
{
    var photo = store.Photo(Path.GetFileNameWithoutExtension(name));
    return photo == null ? Results.NotFound() : Results.File(photo, "image/jpeg");
});

app.MapPost("/api/guest/mystay/invitedguests/invite", async (HttpContext context) =>
{
    var session = Authorize(context);
    if (session == null)
        return Results.Unauthorized();

    return Json(store.Invite(session, await new StreamReader(context.Request.Body).ReadToEndAsync()));
});

// GetView, Favorite and MarkMessageAsRead share this route; the path's prefix tells them apart.
app.MapGet("/{**path}", (HttpContext context, string path) =>
{
    var session = Authorize(context);
    if (session == null)
        return Results.Unauthorized();

    path = path ?? "";
    if (path.StartsWith(Store.FavoritePrefix))
    {
        var favorite = store.ToggleFavorite(session, path.Substring(Store.FavoritePrefix.Length));
        return favorite == null ? Results.NotFound() : Json(favorite);
    }

    if (path.StartsWith(Store.MessageReadPrefix))
        return store.MarkMessageAsRead(session, path.Substring(Store.MessageReadPrefix.Length)) ? Results.Json(true) : Results.NotFound();

    var view = path.StartsWith("views/") ? store.View(session, path) : null;
    return view == null ? Results.NotFound() : Json(view);
});

app.MapDelete("/{**path}", (HttpContext context, string path) =>
{
    var session = Authorize(context);
    if (session == null)
        return Results.Unauthorized();

    if (path == null || !path.StartsWith(Store.InvitedGuestPrefix))
        return Results.NotFound();

    return Results.Json(store.RemoveInvitedGuest(session, path.Substring(Store.InvitedGuestPrefix.Length)));
});

// SubmitReview: a SuggestionReview posted to a suggestion's reviewsPath.
app.MapPost("/{**path}", async (HttpContext context, string path) =>
{
    var session = Authorize(context);
    if (session == null)
        return Results.Unauthorized();

    var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
    return store.AddReview(session, path ?? "", body) ? Results.Json(true) : Results.NotFound();
});

app.Run();

Session Authorize(HttpContext context)
{
    return store.FindSession(context.Request.Headers.Authorization.ToString());
}

static IResult Json(JsonNode node)
{
    return Results.Content(node.ToJsonString(), "application/json");
}

static string BaseUrl(HttpContext context)
{
    return context.Request.Scheme + "://" + context.Request.Host;
}

// Form fields are matched whatever their case ("Username", "username").
static string FormValue(IFormCollection form, string name)
{
    var field = form.FirstOrDefault(pair => string.Equals(pair.Key, name, StringComparison.OrdinalIgnoreCase));
    return field.Key == null ? null : field.Value.ToString();
}
