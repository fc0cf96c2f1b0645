// Part of the stand-in for the rental-guest API server: the data folder, read once at start, and
// the state of one run (tokens, favourites, guest book, invited guests, reviews, read messages,
// analytics events). Views that show that state are computed here. Requests arrive on several
// threads, so every public method that touches the state takes the lock.
using System.Globalization;
using System.Text.Json.Nodes;

/// <summary>
/// Sign-in creates a Session under a random token, and later calls find it again from the bearer
/// header. State is then read or changed under the session's Owner (favourites, read messages) or
/// its reservation key (invited guests, the guest book entry). View either builds a view from that
/// state or deep-copies a stored one by path, then sets every favourite action in the result from
/// the owner's list, so the stored views are never changed. The views dictionary is filled only in
/// the constructor, and Search reads it without the lock.
/// </summary>
public class Store
{
    public const string FavoritePrefix = "api/guest/favorites/toggle/";
    public const string MessageReadPrefix = "api/guest/messages/read/";
    public const string InvitedGuestPrefix = "api/guest/mystay/invitedguests/";
    const string FavoritesPath = "views/guest/favorites";
    const string GuestBookPath = "views/guest/guestbook";
    const string GuestBookEditPath = "views/guest/guestbook/edit";
    const string MessagesPath = "views/guest/messages";
    const string InvitedGuestsPath = "views/guest/invited";
    const string ReviewSuffix = "/review";

    static readonly JsonNodeOptions CaseInsensitive = new JsonNodeOptions { PropertyNameCaseInsensitive = true };

    readonly object sync = new object();
    readonly List<JsonObject> reservations;
    readonly List<JsonObject> areas;
    readonly List<JsonObject> messages;
    readonly JsonObject defaults;
    readonly Dictionary<string, JsonObject> stays = new Dictionary<string, JsonObject>();
    readonly Dictionary<string, JsonNode> views = new Dictionary<string, JsonNode>();
    readonly Dictionary<string, JsonObject> favoriteCards = new Dictionary<string, JsonObject>();

    readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
    readonly Dictionary<string, List<string>> favorites = new Dictionary<string, List<string>>();
    readonly Dictionary<string, HashSet<string>> readMessages = new Dictionary<string, HashSet<string>>();
    readonly List<JsonObject> guestBook;
    readonly Dictionary<string, byte[]> photos = new Dictionary<string, byte[]>();
    readonly Dictionary<string, List<JsonObject>> invitedGuests = new Dictionary<string, List<JsonObject>>();
    readonly Dictionary<string, List<JsonObject>> reviews = new Dictionary<string, List<JsonObject>>();
    readonly List<JsonNode> analyticsEvents = new List<JsonNode>();
    int nextId = 1;

    public Store(string folder, string areasFile)
    {
        reservations = ReadList(Path.Combine(folder, "reservations.json"));
        areas = ReadList(Path.Combine(folder, areasFile));
        messages = ReadList(Path.Combine(folder, "messages.json"));
        guestBook = ReadList(Path.Combine(folder, "guestbook.json"));
        defaults = Read(Path.Combine(folder, "resources.json")).AsObject();

        foreach (var file in Directory.EnumerateFiles(Path.Combine(folder, "stays"), "*.json"))
            stays[Path.GetFileNameWithoutExtension(file)] = Read(file).AsObject();

        // A view's path is its file's place under the data folder: views/guest/home.json serves "views/guest/home".
        // Sorted, so that a card found in several views is always taken from the same one.
        foreach (var file in Directory.EnumerateFiles(Path.Combine(folder, "views"), "*.json", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
        {
            var path = Path.GetRelativePath(folder, file).Replace('\\', '/');
            views[path.Substring(0, path.Length - ".json".Length)] = Read(file);
        }

        foreach (var view in views.Values)
            CollectFavoriteCards(view);

        foreach (var reservation in reservations)
            invitedGuests[Text(reservation["key"])] = (reservation["invitedGuests"] as JsonArray ?? new JsonArray()).Select(guest => guest.DeepClone().AsObject()).ToList();
    }

    public Session SignIn(string channel, string username, string password, out string error)
    {
        JsonObject reservation = null;
        JsonObject area = null;

        switch (channel)
        {
            case "guest":
                DateTime checkIn;
                var isDate = DateTime.TryParse(password, CultureInfo.InvariantCulture, DateTimeStyles.None, out checkIn);
                reservation = reservations.FirstOrDefault(r => isDate && SameText(r["email"], username) && Text(r["checkIn"]) == checkIn.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                error = "No reservation has that e-mail address and check-in date.";
                break;
            case "explore":
                area = areas.FirstOrDefault(a => SameText(a["uuid"], username));
                error = "No area has that id.";
                break;
            case "changereservation":
                reservation = reservations.FirstOrDefault(r => SameText(r["guestUUID"], username) && SameText(r["vacationUUID"], password));
                error = "No reservation has that guest and vacation.";
                break;
            default:
                error = "Unknown channel.";
                break;
        }

        if (reservation == null && area == null)
            return null;

        error = null;
        var session = new Session
        {
            Token = Guid.NewGuid().ToString("N"),
            Reservation = reservation,
            StayKey = Text((reservation ?? area)["stay"])
        };

        lock (sync)
            sessions[session.Token] = session;

        return session;
    }

    /// <summary>
    /// The session of an "Authorization: Bearer token" header, or null.
    /// </summary>
    public Session FindSession(string authorization)
    {
        const string scheme = "Bearer ";
        if (authorization == null || !authorization.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
            return null;

        lock (sync)
        {
            Session session;
            sessions.TryGetValue(authorization.Substring(scheme.Length).Trim(), out session);
            return session;
        }
    }

    public List<JsonObject> Areas()
    {
        return areas;
    }

    public JsonObject MyStay(Session session)
    {
        lock (sync)
        {
            var stay = MergedStay(session.StayKey);
            var reservation = session.Reservation;

            if (reservation != null)
                stay["guest"] = new JsonObject { ["first"] = Text(reservation["first"]), ["last"] = Text(reservation["last"]) };

            stay["counts"] = new JsonObject
            {
                ["guestReviews"] = GuestBookEntries(session.StayKey).Count,
                ["favorites"] = FavoritesOf(session).Count
            };

            // 0 browse only (explore), 1 may sign, 2 signed and may edit (GuestBookStatusEnum).
            stay["currentGuestBookStatus"] = session.IsExplore ? 0 : OwnEntry(session) == null ? 1 : 2;
            return stay;
        }
    }

    /// <summary>
    /// The view JSON of a "views/..." path, or null when there is none.
    /// </summary>
    public JsonNode View(Session session, string path)
    {
        lock (sync)
        {
            var resources = MergedStay(session.StayKey)["resources"].AsObject();
            JsonNode view;

            if (path == FavoritesPath)
                view = FavoritesView(session, resources);
            else if (path == GuestBookPath)
                view = GuestBookListView(session, resources);
            else if (path == GuestBookEditPath)
                view = GuestBookEditView(session);
            else if (path.StartsWith(GuestBookPath + "/"))
                view = GuestBookEntryView(session, path.Substring(GuestBookPath.Length + 1));
            else if (path == MessagesPath)
                view = MessageListView(session, resources);
            else if (path.StartsWith(MessagesPath + "/"))
                view = MessageDetailView(session, path.Substring(MessagesPath.Length + 1));
            else if (path == InvitedGuestsPath)
                view = InvitedGuestsView(session, resources);
            else if (path.EndsWith(ReviewSuffix) && views.ContainsKey(path.Substring(0, path.Length - ReviewSuffix.Length)))
                view = SuggestionReviewView(path.Substring(0, path.Length - ReviewSuffix.Length), resources);
            else if (views.ContainsKey(path))
                view = StoredView(session, path, resources);
            else
                return null;

            if (view != null)
                MarkFavorites(view, FavoritesOf(session), resources);

            return view;
        }
    }

    /// <summary>
    /// Turns the favourite of a card on or off; null when no card has that id.
    /// </summary>
    public JsonObject ToggleFavorite(Session session, string id)
    {
        lock (sync)
        {
            if (!favoriteCards.ContainsKey(id))
                return null;

            var list = FavoritesOf(session);
            var isFavorited = !list.Remove(id);
            if (isFavorited)
                list.Add(id);

            var resources = MergedStay(session.StayKey)["resources"];
            return new JsonObject
            {
                ["isFavorited"] = isFavorited,
                ["buttonTitle"] = Text(resources[isFavorited ? "favorite_remove" : "favorite_add"])
            };
        }
    }

    public bool MarkMessageAsRead(Session session, string id)
    {
        lock (sync)
        {
            if (!StayMessages(session).Any(m => Text(m["id"]) == id))
                return false;

            ReadMessagesOf(session).Add(id);
            return true;
        }
    }

    public JsonObject SubmitGuestBook(Session session, string data, byte[] photo, string baseUrl)
    {
        var request = JsonNode.Parse(data, CaseInsensitive).AsObject();

        lock (sync)
        {
            if (session.IsExplore)
                return Status(false, null, "Only a guest with a reservation can write in the guest book.");

            if (string.IsNullOrWhiteSpace(Text(request["title"])) || string.IsNullOrWhiteSpace(Text(request["message"])))
                return Status(false, null, "A title and a message are needed.");

            var entry = OwnEntry(session);
            var successType = entry == null ? "created" : "updated";
            if (entry == null)
            {
                var checkIn = DateTime.ParseExact(Text(session.Reservation["checkIn"]), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                entry = new JsonObject
                {
                    ["id"] = "g" + nextId++,
                    ["stay"] = session.StayKey,
                    ["reservation"] = Text(session.Reservation["key"]),
                    ["firstName"] = Text(session.Reservation["first"]),
                    ["timeFrame"] = checkIn.ToString("MMMM yyyy", CultureInfo.InvariantCulture)
                };
                guestBook.Add(entry);
            }

            entry["title"] = Text(request["title"]);
            entry["message"] = Text(request["message"]);
            entry["homeTown"] = Text(request["homeTown"]);
            entry["experienceRating"] = Rating(request["experience"]);
            entry["propertyRating"] = Rating(request["property"]);
            entry["valueRating"] = Rating(request["value"]);

            if (photo != null && photo.Length > 0)
            {
                var id = Text(entry["id"]);
                photos[id] = photo;
                // The version makes an image cache load the new photo after an edit.
                entry["imagePath"] = baseUrl + "/media/guestbook/" + id + ".jpg?v=" + nextId++;
            }

            return Status(true, successType, null);
        }
    }

    public byte[] Photo(string id)
    {
        lock (sync)
        {
            byte[] photo;
            photos.TryGetValue(id, out photo);
            return photo;
        }
    }

    public JsonObject Invite(Session session, string body)
    {
        var request = JsonNode.Parse(body, CaseInsensitive).AsObject();

        lock (sync)
        {
            if (session.IsExplore)
                return Status(false, null, "Only a guest with a reservation can invite others.");

            var email = Text(request["email"]);
            if (new[] { Text(request["firstName"]), Text(request["lastName"]), email }.Any(string.IsNullOrWhiteSpace))
                return Status(false, null, "A first name, a last name and an e-mail address are needed.");

            var guests = invitedGuests[Text(session.Reservation["key"])];
            if (guests.Any(g => SameText(g["email"], email)))
                return Status(false, null, email + " is already invited.");

            guests.Add(new JsonObject
            {
                ["id"] = "i" + nextId++,
                ["firstName"] = Text(request["firstName"]),
                ["lastName"] = Text(request["lastName"]),
                ["email"] = email
            });
            return Status(true, "invited", null);
        }
    }

    public bool RemoveInvitedGuest(Session session, string id)
    {
        lock (sync)
        {
            if (session.IsExplore)
                return false;

            return invitedGuests[Text(session.Reservation["key"])].RemoveAll(g => Text(g["id"]) == id) > 0;
        }
    }

    /// <summary>
    /// Keeps a review posted to a suggestion's reviewsPath; false when no suggestion has that path.
    /// </summary>
    public bool AddReview(Session session, string path, string body)
    {
        var review = JsonNode.Parse(body, CaseInsensitive).AsObject();

        lock (sync)
        {
            if (!views.Values.Any(v => Text(v["reviewsPath"]) == path))
                return false;

            List<JsonObject> list;
            if (!reviews.TryGetValue(path, out list))
                reviews[path] = list = new List<JsonObject>();

            list.Add(new JsonObject
            {
                ["renderer"] = "section-view-review",
                ["stars"] = review["rating"]?.DeepClone(),
                ["guest"] = session.IsExplore ? "Guest" : Text(session.Reservation["first"]),
                ["title"] = Text(review["title"]),
                ["content"] = Text(review["review"])
            });
            return true;
        }
    }

    /// <summary>
    /// Keeps the events received; answers how many arrived in this batch.
    /// </summary>
    public int Track(JsonNode events)
    {
        var batch = (events as JsonArray ?? new JsonArray()).Select(e => e?.DeepClone()).ToList();
        lock (sync)
            analyticsEvents.AddRange(batch);
        return batch.Count;
    }

    public JsonArray AnalyticsEvents()
    {
        lock (sync)
            return new JsonArray(analyticsEvents.Select(e => e?.DeepClone()).ToArray());
    }

    /// <summary>
    /// A simple list of every list item, in any view, whose title holds the keyword.
    /// </summary>
    public JsonObject Search(string keyword)
    {
        var found = new List<JsonObject>();
        foreach (var view in views.Values)
            CollectItems(view, keyword, found);

        return new JsonObject
        {
            ["renderer"] = "simple-list",
            ["title"] = keyword,
            ["items"] = new JsonArray(found.GroupBy(i => Text(i["path"]) ?? Text(i["title"])).Select(g => g.First().DeepClone()).ToArray())
        };
    }

    JsonObject StoredView(Session session, string path, JsonObject resources)
    {
        var root = views[path].DeepClone().AsObject();

        var reviewsPath = Text(root["reviewsPath"]);
        List<JsonObject> posted;
        if (reviewsPath != null && reviews.TryGetValue(reviewsPath, out posted))
        {
            var sections = root["sections"].AsArray();
            foreach (var review in posted)
                sections.Add(review.DeepClone());
        }

        // A guest's home view offers the guest's other reservations.
        if (session.Reservation != null && path == Text(MergedStay(session.StayKey)["pathResources"]["my_stay_view"]))
        {
            var cards = root["cards"].AsArray();
            foreach (var other in reservations.Where(r => r != session.Reservation && SameText(r["guestUUID"], session.Reservation["guestUUID"])))
            {
                cards.Insert(0, new JsonObject
                {
                    ["renderer"] = "card-view-image-left-small",
                    ["icon"] = "calendar",
                    ["title"] = Text(resources["other_stay"]) + " " + Text(MergedStay(Text(other["stay"]))["rental"]["name"]),
                    ["content"] = Text(resources["check_in"]) + " " + Text(other["checkIn"]),
                    ["action1"] = new JsonObject
                    {
                        ["type"] = "change-reservation",
                        ["title"] = Text(resources["switch_stay"]),
                        ["guestUUID"] = Text(other["guestUUID"]),
                        ["myVacationUUID"] = Text(other["vacationUUID"])
                    }
                });
            }
        }

        return root;
    }

    JsonObject FavoritesView(Session session, JsonObject resources)
    {
        return new JsonObject
        {
            ["renderer"] = "card-list",
            ["title"] = Text(resources["favorites"]),
            ["cards"] = new JsonArray(FavoritesOf(session).Select(id => favoriteCards[id].DeepClone()).ToArray()),
            ["noResults"] = new JsonObject { ["title"] = Text(resources["no_favorites"]), ["subTitle"] = Text(resources["no_favorites_hint"]) }
        };
    }

    JsonObject GuestBookListView(Session session, JsonObject resources)
    {
        var items = GuestBookEntries(session.StayKey).Select(entry => (JsonNode)new JsonObject
        {
            ["title"] = Text(entry["title"]),
            ["imagePath"] = Text(entry["imagePath"]),
            ["timeFrame"] = Text(entry["timeFrame"]),
            ["preview"] = Preview(Text(entry["message"])),
            ["overallRating"] = OverallRating(entry),
            ["path"] = GuestBookPath + "/" + Text(entry["id"]),
            ["firstName"] = Text(entry["firstName"]),
            ["homeTown"] = Text(entry["homeTown"])
        });

        // A guest who has signed edits the entry there; signing itself goes through the entry form.
        return new JsonObject
        {
            ["renderer"] = "guest-book-list-view",
            ["title"] = Text(resources["guest_review"]),
            ["items"] = new JsonArray(items.ToArray()),
            ["editPath"] = OwnEntry(session) == null ? null : GuestBookEditPath
        };
    }

    JsonObject GuestBookEditView(Session session)
    {
        var entry = OwnEntry(session);
        var view = new JsonObject
        {
            ["renderer"] = "guest-book-edit-view",
            ["firstName"] = session.IsExplore ? null : Text(session.Reservation["first"])
        };

        if (entry != null)
        {
            foreach (var name in new[] { "title", "imagePath", "homeTown", "timeFrame", "message", "experienceRating", "propertyRating", "valueRating" })
                view[name] = entry[name]?.DeepClone();
            view["overallRating"] = OverallRating(entry);
        }

        return view;
    }

    /// <summary>
    /// One guest book entry, shown as a section list (the app has no view for guest-book-view).
    /// </summary>
    JsonObject GuestBookEntryView(Session session, string id)
    {
        var entry = GuestBookEntries(session.StayKey).FirstOrDefault(e => Text(e["id"]) == id);
        if (entry == null)
            return null;

        var sections = new JsonArray();
        if (Text(entry["imagePath"]) != null)
            sections.Add(new JsonObject { ["renderer"] = "section-view-image", ["image"] = Text(entry["imagePath"]) });

        sections.Add(new JsonObject
        {
            ["renderer"] = "section-view-review",
            ["stars"] = OverallRating(entry),
            ["guest"] = Text(entry["firstName"]) + (Text(entry["homeTown"]) != null ? ", " + Text(entry["homeTown"]) : "") + " · " + Text(entry["timeFrame"]),
            ["title"] = Text(entry["title"]),
            ["content"] = Text(entry["message"])
        });

        if (Text(entry["managerResponse"]) != null)
            sections.Add(new JsonObject { ["renderer"] = "section-view-text-block", ["content"] = Text(entry["managerResponse"]) });

        return new JsonObject { ["renderer"] = "section-view-list", ["title"] = Text(entry["title"]), ["sections"] = sections };
    }

    JsonObject MessageListView(Session session, JsonObject resources)
    {
        var read = ReadMessagesOf(session);
        // Newest first.
        var items = StayMessages(session).OrderByDescending(m => Text(m["date"]), StringComparer.Ordinal).Select(m => (JsonNode)new JsonObject
        {
            ["title"] = Text(m["title"]),
            ["preview"] = Preview(Text(m["content"])),
            ["date"] = Text(m["date"]),
            ["isRead"] = read.Contains(Text(m["id"])),
            ["path"] = MessagesPath + "/" + Text(m["id"])
        });

        return new JsonObject
        {
            ["renderer"] = "message-list",
            ["title"] = Text(resources["messages"]),
            ["messages"] = new JsonArray(items.ToArray())
        };
    }

    JsonObject MessageDetailView(Session session, string id)
    {
        var message = StayMessages(session).FirstOrDefault(m => Text(m["id"]) == id);
        if (message == null)
            return null;

        return new JsonObject
        {
            ["renderer"] = "message-detail",
            ["title"] = Text(message["title"]),
            ["date"] = Text(message["date"]),
            ["content"] = Text(message["content"]),
            ["readPath"] = MessageReadPrefix + id
        };
    }

    JsonObject InvitedGuestsView(Session session, JsonObject resources)
    {
        var guests = session.IsExplore ? new List<JsonObject>() : invitedGuests[Text(session.Reservation["key"])];
        var items = guests.Select(g => (JsonNode)new JsonObject
        {
            ["name"] = Text(g["firstName"]) + " " + Text(g["lastName"]),
            ["email"] = Text(g["email"]),
            ["removeAction"] = new JsonObject
            {
                ["type"] = "invite-remove",
                ["title"] = Text(resources["remove"]),
                ["url"] = InvitedGuestPrefix + Text(g["id"])
            }
        });

        return new JsonObject
        {
            ["renderer"] = "invite-guest-list-view",
            ["title"] = Text(resources["invited_guests"]),
            ["guests"] = new JsonArray(items.ToArray())
        };
    }

    JsonObject SuggestionReviewView(string suggestionPath, JsonObject resources)
    {
        var suggestion = views[suggestionPath] as JsonObject;
        if (Text(suggestion?["reviewsPath"]) == null)
            return null;

        return new JsonObject
        {
            ["renderer"] = "suggestion-review-view",
            ["title"] = Text(resources["write_review"]),
            ["name"] = Text(suggestion["title"]),
            ["path"] = Text(suggestion["reviewsPath"])
        };
    }

    /// <summary>
    /// The stay document with the shared resources and paths of resources.json under its own.
    /// </summary>
    JsonObject MergedStay(string key)
    {
        var stay = stays[key].DeepClone().AsObject();
        foreach (var name in new[] { "resources", "pathResources" })
        {
            var merged = defaults[name].DeepClone().AsObject();
            if (stay[name] is JsonObject own)
                foreach (var pair in own)
                    merged[pair.Key] = pair.Value?.DeepClone();
            stay[name] = merged;
        }
        return stay;
    }

    List<JsonObject> GuestBookEntries(string stayKey)
    {
        return guestBook.Where(e => Text(e["stay"]) == stayKey).ToList();
    }

    JsonObject OwnEntry(Session session)
    {
        if (session.IsExplore)
            return null;

        return guestBook.FirstOrDefault(e => Text(e["reservation"]) == Text(session.Reservation["key"]));
    }

    List<JsonObject> StayMessages(Session session)
    {
        return session.IsExplore ? new List<JsonObject>() : messages.Where(m => Text(m["stay"]) == session.StayKey).ToList();
    }

    List<string> FavoritesOf(Session session)
    {
        List<string> list;
        if (!favorites.TryGetValue(session.Owner, out list))
            favorites[session.Owner] = list = new List<string>();
        return list;
    }

    HashSet<string> ReadMessagesOf(Session session)
    {
        HashSet<string> set;
        if (!readMessages.TryGetValue(session.Owner, out set))
            readMessages[session.Owner] = set = new HashSet<string>();
        return set;
    }

    /// <summary>
    /// Remembers every card that carries a favourite action, by the id at the end of its path, so
    /// the favourites view can show it.
    /// </summary>
    void CollectFavoriteCards(JsonNode node)
    {
        if (node is JsonArray array)
        {
            foreach (var item in array)
                CollectFavoriteCards(item);
        }
        else if (node is JsonObject obj)
        {
            foreach (var pair in obj)
            {
                var id = FavoriteId(pair.Value);
                if (id != null && (Text(obj["renderer"]) ?? "").StartsWith("card-view") && !favoriteCards.ContainsKey(id))
                    favoriteCards[id] = obj;
                CollectFavoriteCards(pair.Value);
            }
        }
    }

    /// <summary>
    /// Sets every favourite action's state and button title from the owner's favourites.
    /// </summary>
    static void MarkFavorites(JsonNode node, List<string> favorited, JsonObject resources)
    {
        if (node is JsonArray array)
        {
            foreach (var item in array)
                MarkFavorites(item, favorited, resources);
        }
        else if (node is JsonObject obj)
        {
            var id = FavoriteId(obj);
            if (id != null)
            {
                obj["isFavorited"] = favorited.Contains(id);
                obj["title"] = Text(resources[favorited.Contains(id) ? "favorite_remove" : "favorite_add"]);
            }
            foreach (var pair in obj)
                MarkFavorites(pair.Value, favorited, resources);
        }
    }

    static string FavoriteId(JsonNode node)
    {
        var obj = node as JsonObject;
        var path = Text(obj?["path"]);
        if (Text(obj?["type"]) != "favorite-action" || path == null || !path.StartsWith(FavoritePrefix))
            return null;

        return path.Substring(FavoritePrefix.Length);
    }

    static void CollectItems(JsonNode node, string keyword, List<JsonObject> found)
    {
        if (node is JsonArray array)
        {
            foreach (var item in array)
                CollectItems(item, keyword, found);
        }
        else if (node is JsonObject obj)
        {
            foreach (var pair in obj)
            {
                if (pair.Key == "items" && pair.Value is JsonArray items)
                    found.AddRange(items.OfType<JsonObject>().Where(i => Text(i["renderer"]) == null && (Text(i["title"]) ?? "").Contains(keyword, StringComparison.OrdinalIgnoreCase)));
                CollectItems(pair.Value, keyword, found);
            }
        }
    }

    static double OverallRating(JsonObject entry)
    {
        var ratings = new[] { "experienceRating", "propertyRating", "valueRating" }.Select(name => (int?)entry[name] ?? 0).ToArray();
        return Math.Round(ratings.Average() * 2) / 2;
    }

    static int Rating(JsonNode node)
    {
        int rating;
        int.TryParse(node?.ToString(), out rating);
        return rating;
    }

    static string Preview(string text)
    {
        return text == null || text.Length <= 80 ? text : text.Substring(0, 77) + "...";
    }

    static JsonObject Status(bool success, string successType, string errorMessage)
    {
        return new JsonObject { ["success"] = success, ["successType"] = successType, ["errorMessage"] = errorMessage };
    }

    static bool SameText(JsonNode node, string text)
    {
        return string.Equals(Text(node), text, StringComparison.OrdinalIgnoreCase);
    }

    static bool SameText(JsonNode node, JsonNode other)
    {
        return SameText(node, Text(other));
    }

    public static string Text(JsonNode node)
    {
        string text;
        return node is JsonValue value && value.TryGetValue(out text) ? text : null;
    }

    static JsonNode Read(string file)
    {
        return JsonNode.Parse(File.ReadAllText(file));
    }

    static List<JsonObject> ReadList(string file)
    {
        return Read(file).AsArray().Select(node => node.AsObject()).ToList();
    }
}
