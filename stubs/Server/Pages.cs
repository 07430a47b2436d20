// Stands in for the remote web pages: sign-in and logout, offer, shop and search pages, cropped images and the Email/<Name> pages of HtmlServiceSdk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ixdenix.Stubs.Server
{
    public static class Pages
    {
        /// <summary>
        /// A blank (transparent) 1x1 PNG, the placeholder for every known file.
        /// </summary>
        static readonly byte[] Blank = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR42mNgAAIAAAUAAen63NgAAAAASUVORK5CYII=");

        static readonly string[] Emails = { "ShopWelcome", "BuyerWelcome", "BuyerHiddenWelcome", "NewOrderHtml", "OrderConfirmationHtml", "OrderRejectHtml", "NewProvision", "OrderDoneHtml", "Newsletter1" };

        const string Token = Program.TokenName;

        public static void Map(WebApplication app, Store store)
        {
            app.MapMethods("/Web/SignIn", new[] { "GET", "POST" }, async (HttpContext http) =>
            {
                var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : null;
                string login = http.Request.Query.ContainsKey("login") ? http.Request.Query["login"] : form != null && form.ContainsKey("login") ? form["login"] : (string)null;
                if (login == null || login.Trim() == "")
                {
                    await Html(http, 200, "Accesso", (login == null ? "" : "<p>Inserire il login</p>") + "<form method=\"get\" action=\"/Web/SignIn\"><input name=\"login\"/><button type=\"submit\">Entra</button></form>");
                    return;
                }
                string token;
                lock (store)
                    token = store.SignIn(login.Trim());
                http.Response.Cookies.Append(Token, token);
                http.Response.Redirect("/Web/SignedIn?" + Token + "=" + token);
            });

            Page(app, store, "/Web/SignedIn", http =>
            {
                User user;
                store.UserTokens.TryGetValue(http.Request.Query[Token].ToString(), out user);
                return user == null ? null : Body("Accesso eseguito", "<p>" + E(user.Login) + "</p>");
            });

            Page(app, store, "/Web/SignOut", http =>
            {
                var token = http.Request.Cookies[Token] ?? http.Request.Query[Token].ToString();
                http.Response.Cookies.Delete(Token);
                return Body("Uscita", store.UserTokens.Remove(token) ? "<p>Uscita eseguita</p>" : "<p>Nessun utente collegato</p>");
            });

            Page(app, store, "/Web/Product/{id}", http =>
            {
                var p = store.Offer(Id(http));
                if (p == null)
                    return null;
                var shop = store.Shop(p.ProductOrganization.OrganizationId);
                return Body(p.Info.Name, Image(p.Photos.Select(f => f.FileId).FirstOrDefault()) + "<p>" + E(p.Info.Desc) + "</p><p>Prezzo € " + Euro(p.Price.Price) + ", sconto € " + Euro(p.Price.Discount) + ", prezzo finale € " + Euro(p.Price.FinalPrice) + "</p>"
                    + "<p><a href=\"/Web/Shop/" + shop.Id + "\">" + E(shop.Name) + "</a>, " + E(shop.City) + "</p>");
            });

            Page(app, store, "/Web/Shop/{id}", http =>
            {
                var o = store.Shop(Id(http));
                if (o == null)
                    return null;
                return Body(o.Name, Image(o.LogoImgId) + "<p>" + E(o.City) + "</p><p>" + E(o.About) + "</p>" + Offers(store.Offers.Where(p => p.ProductOrganization.OrganizationId == o.Id)));
            });

            Page(app, store, "/Web/SearchOffers", http =>
            {
                string q = http.Request.Query["q"];
                return Body("Offerte: " + q, Offers(store.Offers.Where(p => Store.Matches(q, p.Info.Name, p.Info.Desc))));
            });

            Page(app, store, "/Web/SearchShops", http =>
            {
                string q = http.Request.Query["q"];
                var shops = store.Organizations.Where(o => Store.Matches(q, o.Name, o.About)).Select(o => "<li><a href=\"/Web/Shop/" + o.Id + "\">" + E(o.Name) + "</a>, " + E(o.City) + "</li>");
                return Body("Negozi: " + q, "<ul>" + string.Concat(shops) + "</ul>");
            });

            app.MapGet("/Files/Crop", (HttpContext http) =>
            {
                Guid id;
                bool known;
                lock (store)
                    known = Guid.TryParse(http.Request.Query["id"], out id) && store.IsFile(id);
                return known ? Results.Bytes(Blank, "image/png") : Results.NotFound();
            });

            // HtmlServiceSdk posts Request<T>{Data} as JSON, or the bare contract; the page lists
            // the posted contract's fields.
            app.MapPost("/Html/Email/{name}", async (HttpContext http, string name) =>
            {
                if (!Emails.Contains(name))
                {
                    http.Response.StatusCode = 404;
                    return;
                }
                var body = await new StreamReader(http.Request.Body).ReadToEndAsync();
                var data = JsonConvert.DeserializeObject<JToken>(body == "" ? "{}" : body, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
                if (data is JObject && data["Data"] is JObject && ((JObject)data).Count == 1)
                    data = data["Data"];
                var rows = new StringBuilder();
                Fields(data, "", rows);
                await Html(http, 200, name, "<table>" + rows + "</table>");
            });
        }

        /// <summary>
        /// A GET page rendered from the store; a null body is a 404.
        /// </summary>
        static void Page(WebApplication app, Store store, string pattern, Func<HttpContext, string> render)
        {
            app.MapGet(pattern, (HttpContext http) =>
            {
                string body;
                lock (store)
                    body = render(http);
                return Html(http, body == null ? 404 : 200, null, body ?? "<h1>Non trovato</h1>");
            });
        }

        static System.Threading.Tasks.Task Html(HttpContext http, int status, string title, string body)
        {
            http.Response.StatusCode = status;
            http.Response.ContentType = "text/html; charset=utf-8";
            return http.Response.WriteAsync("<!DOCTYPE html><html><body>" + (title == null ? body : Body(title, body)) + "</body></html>");
        }

        static string Body(string title, string content)
        {
            return "<h1>" + E(title) + "</h1>" + content;
        }

        static string Offers(IEnumerable<ProductItem> offers)
        {
            return "<ul>" + string.Concat(offers.Select(p => "<li><a href=\"/Web/Product/" + p.ProductOrganization.Id + "\">" + E(p.Info.Name) + "</a> € " + Euro(p.Price.FinalPrice) + "</li>")) + "</ul>";
        }

        static string Euro(decimal? amount)
        {
            return amount == null ? "" : amount.Value.ToString("0.00");
        }

        static string Image(Guid? fileId)
        {
            return fileId == null ? "" : "<img src=\"/Files/Crop?id=" + fileId + "&amp;x=&amp;y=\"/>";
        }

        static Guid? Id(HttpContext http)
        {
            Guid id;
            return Guid.TryParse(http.Request.RouteValues["id"] as string, out id) ? id : (Guid?)null;
        }

        static void Fields(JToken token, string path, StringBuilder rows)
        {
            if (token is JValue)
                rows.Append("<tr><th>" + E(path) + "</th><td>" + E(Convert.ToString(((JValue)token).Value, System.Globalization.CultureInfo.InvariantCulture)) + "</td></tr>");
            else if (token is JObject)
                foreach (var p in ((JObject)token).Properties())
                    Fields(p.Value, path == "" ? p.Name : path + "." + p.Name, rows);
            else if (token is JArray)
                for (int i = 0; i < ((JArray)token).Count; i++)
                    Fields(token[i], path + "[" + i + "]", rows);
        }

        static string E(string text)
        {
            return WebUtility.HtmlEncode(text);
        }
    }
}
