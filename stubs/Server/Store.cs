// Stands in for the remote services' data: shops, offers, users, tokens, provisions, notifications and alerts, in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixdenix.Alert.BusinessLayer.Entities;
using Ixdenix.Alert.ServiceLayer.Contract;
using Ixdenix.Auth.BusinessLayer.Entities;
using Ixdenix.Auth.ServiceLayer.Contract;
using Ixdenix.Notification.BusinessLayer.Data;
using Ixdenix.Notification.ServiceLayer.Contract;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using Newtonsoft.Json;

namespace Ixdenix.Stubs.Server
{
    /// <summary>
    /// A business error, answered with 409 and an OperationError body.
    /// </summary>
    public class Fault : Exception
    {
        public string Code;

        public Fault(string code, string message) : base(message)
        {
            this.Code = code;
        }
    }

    public class Caller
    {
        public string AppToken;
        public User User;
    }

    public class User
    {
        public Guid Id;
        public string Login;
        public List<Guid?> FavouriteOrganizations = new List<Guid?>();
        public List<Guid?> FavouriteOffers = new List<Guid?>();
        public List<Purchase> Purchases = new List<Purchase>();
        public List<ProvisionContract> Provisions = new List<ProvisionContract>();
        public List<ProvisionSuggestedProductBaseData> Suggestions = new List<ProvisionSuggestedProductBaseData>();
        public List<NotificationItemContract> Notifications = new List<NotificationItemContract>();
    }

    /// <summary>
    /// A purchase of the data file; its date is DaysAgo before today.
    /// </summary>
    public class Purchase
    {
        public Guid Id;
        public Guid OrganizationId;
        public int DaysAgo;
        public string Desc;
        public decimal Price;
    }

    public class Store
    {
        public List<OrganizationEntity> Organizations = new List<OrganizationEntity>();
        public List<ProductItem> Offers = new List<ProductItem>();
        public List<User> Users = new List<User>();
        public readonly HashSet<string> AppTokens = new HashSet<string>();
        public readonly Dictionary<string, User> UserTokens = new Dictionary<string, User>();
        public readonly Dictionary<string, Tuple<NotificationTokenRegisterRequest, Caller>> Devices = new Dictionary<string, Tuple<NotificationTokenRegisterRequest, Caller>>();
        public readonly List<PositionBaseData> Positions = new List<PositionBaseData>();
        public readonly List<AlertData> Alerts = new List<AlertData>();

        public static Store Load(string path)
        {
            return JsonConvert.DeserializeObject<Store>(File.ReadAllText(path), Program.Json);
        }

        /// <summary>
        /// The header value is the app token followed by the user token (each 32 characters); null
        /// when either token is unknown.
        /// </summary>
        public Caller Identify(string header)
        {
            if (header == null || header.Length < 32 || !this.AppTokens.Contains(header.Substring(0, 32)))
                return null;
            User user = null;
            if (header.Length > 32 && !this.UserTokens.TryGetValue(header.Substring(32), out user))
                return null;
            return new Caller { AppToken = header.Substring(0, 32), User = user };
        }

        public AppSignInResponse AppSignIn(AppSignInRequest r)
        {
            if (string.IsNullOrEmpty(r.AppId))
                throw new Fault(AuthServiceErrorCode.AuthUserInput0029, AuthServiceErrorDesc.AuthUserInput0029);
            if (string.IsNullOrEmpty(r.AppSecret))
                throw new Fault(AuthServiceErrorCode.AuthUserInput0028, AuthServiceErrorDesc.AuthUserInput0028);
            var token = Guid.NewGuid().ToString("N");
            this.AppTokens.Add(token);
            return new AppSignInResponse { Result = new AuthToken { Value = token } };
        }

        /// <summary>
        /// Signs in the user with this login, a new one when no user has it; gives the user token.
        /// </summary>
        public string SignIn(string login)
        {
            var user = this.Users.FirstOrDefault(u => string.Equals(u.Login, login, StringComparison.OrdinalIgnoreCase));
            if (user == null)
            {
                user = new User { Id = Guid.NewGuid(), Login = login };
                this.Users.Add(user);
            }
            var token = Guid.NewGuid().ToString("N");
            this.UserTokens[token] = user;
            return token;
        }

        public void AddAlert(AddAlertRequest r)
        {
            this.Alerts.Add(r.Alert);
            Console.WriteLine("ALERT {0} [{1}] {2}", r.Alert.Level, r.Alert.Context, r.Alert.Message);
        }

        public void NotificationTokenRegister(Caller c, NotificationTokenRegisterRequest r)
        {
            if (string.IsNullOrEmpty(r.Device))
                throw new Fault(ErrorCode.Client0001, ErrorDesc.Client0001);
            this.Devices[r.Device] = Tuple.Create(r, c);
        }

        public NotificationGetListResponse NotificationGetList(User u, NotificationGetListRequest r)
        {
            var list = u.Notifications.Where(n => (r.NotificationTypeId == null || n.NotificationTypeId == r.NotificationTypeId) && (r.ObjectId == null || n.NotificationObjectId == r.ObjectId));
            return new NotificationGetListResponse { NotificationList = Page(list, r.StartIndex, r.EndIndex) };
        }

        public PositionCreateResponce PositionCreate(Caller c, PositionCreateRequest r)
        {
            var position = new PositionBaseData { Id = Guid.NewGuid(), OwnerId = c.User == null ? (Guid?)null : c.User.Id, Lat = r.Lat, Lng = r.Lng, City = r.City, SearchText = r.SearchText, DateTime = r.DateTime ?? DateTime.Now, TypeId = r.TypeId };
            this.Positions.Add(position);
            return new PositionCreateResponce { PositionId = position.Id };
        }

        /// <summary>
        /// Each shop that matches, then its offers that match; nearest first when a position is given.
        /// </summary>
        public ProductOrganizationFeedGetByPositionResponse Feed(ProductOrganizationFeedGetByPositionRequest r)
        {
            var rows = new List<ProductOrganizationFeedSearchResult>();
            foreach (var o in this.ShopsIn(r.City))
            {
                if (Matches(r.Query, o.Name, o.About))
                    rows.Add(new ProductOrganizationFeedSearchResult { ProductOrganizationId = o.Id, City = o.City, Distance = Distance(o, r.Lat, r.Lng), RelationTypeId = SuggestedProductRelationType.Organization });
                foreach (var p in this.Offers.Where(p => p.ProductOrganization.OrganizationId == o.Id && Matches(r.Query, p.Info.Name, p.Info.Desc)))
                    rows.Add(new ProductOrganizationFeedSearchResult { ProductOrganizationId = p.ProductOrganization.Id, City = o.City, Distance = Distance(o, r.Lat, r.Lng), RelationTypeId = SuggestedProductRelationType.Product });
            }
            return new ProductOrganizationFeedGetByPositionResponse { ProductOrganizationIds = Page(rows.OrderBy(x => x.Distance ?? decimal.MaxValue), r.StartFrom, r.EndWith) };
        }

        public ProductItem Offer(Guid? id)
        {
            return this.Offers.FirstOrDefault(p => p.ProductOrganization.Id == id);
        }

        public OrganizationEntity Shop(Guid? id)
        {
            return this.Organizations.FirstOrDefault(o => o.Id == id);
        }

        /// <summary>
        /// An id that is no offer (a shop's, say) gives an empty Result.
        /// </summary>
        public ProductAggregationGetLastByProductOrganizationResponse ProductAggregation(ProductAggregationGetLastByProductOrganizationRequest r)
        {
            var p = this.Offer(r.ProductOrganizationId);
            if (p == null)
                return new ProductAggregationGetLastByProductOrganizationResponse();
            var shop = new OrganizationContract { OrganizationEntity = this.Shop(p.ProductOrganization.OrganizationId) };
            return new ProductAggregationGetLastByProductOrganizationResponse { Result = new ProductAggregationGetLastByProductOrganizationContract { Item = p, Organization = shop } };
        }

        public OrganizationGetByIdResponse OrganizationGetById(OrganizationGetByIdRequest r)
        {
            var o = this.Shop(r.OrganizationId);
            if (o == null)
                throw new Fault(ErrorCode.Client0002, ErrorDesc.Client0002);
            return new OrganizationGetByIdResponse { Result = new OrganizationContract { OrganizationEntity = o } };
        }

        public OrganizationGetIdsByPositionResponse OrganizationGetIdsByPosition(OrganizationGetIdsByPositionRequest r)
        {
            var shops = this.ShopsIn(r.City).Where(o => Matches(r.Query, o.Name, o.About)).OrderBy(o => Distance(o, r.Lat, r.Lng) ?? decimal.MaxValue);
            return new OrganizationGetIdsByPositionResponse { Organizations = Page(shops.Select(o => o.Id), r.StartFrom, r.EndWith) };
        }

        public FavoriteOrganizationGetIdsResponse FavoriteOrganizationGetIds(User u, FavoriteOrganizationGetIdsRequest r)
        {
            var ids = u.FavouriteOrganizations.Where(id => this.Shop(id) != null && Matches(r.Query, this.Shop(id).Name, this.Shop(id).About));
            return new FavoriteOrganizationGetIdsResponse { Organizations = Page(ids, r.StartFrom, r.EndWith) };
        }

        public FavoriteProductGetByPositionResponse FavoriteProductGetByPosition(User u, FavoriteProductGetByPositionRequest r)
        {
            var ids = u.FavouriteOffers.Where(id => this.Offer(id) != null && Matches(r.Query, this.Offer(id).Info.Name, this.Offer(id).Info.Desc));
            return new FavoriteProductGetByPositionResponse { ProductOrganizationIds = Page(ids, r.StartFrom, r.EndWith) };
        }

        public ProductOrganizationGetByOrganizationResponse ProductGetByOrganization(ProductOrganizationGetByOrganizationRequest r)
        {
            var offers = this.Offers.Where(p => p.ProductOrganization.OrganizationId == r.OrganizationId && Matches(r.Query, p.Info.Name, p.Info.Desc));
            return new ProductOrganizationGetByOrganizationResponse { ProductOrganizationIds = Page(offers.Select(p => p.ProductOrganization.Id), r.StartFrom, r.EndWith) };
        }

        /// <summary>
        /// A new provision starts active; the offers and shops holding all its words become its
        /// suggested products, and finding any adds a SuggestedProductFound notification.
        /// </summary>
        public ProvisionCreateResponse ProvisionCreate(User u, ProvisionCreateRequest r)
        {
            if (r.Provision == null)
                throw new Fault(ErrorCode.Client0001, ErrorDesc.Client0001);
            var now = DateTime.Now;
            var provision = new ProvisionContract { Id = Guid.NewGuid(), TypeId = ProvisionType.ActiveProvision, Desc = r.Provision.Desc, CreateModifyDateTime = now, NotificationPresent = false };
            u.Provisions.Insert(0, provision);
            var found = new List<ProvisionSuggestedProductBaseData>();
            if (Words(provision.Desc).Length > 0)
            {
                foreach (var o in this.Organizations.Where(o => Matches(provision.Desc, o.Name, o.About)))
                    found.Add(new ProvisionSuggestedProductBaseData { Id = Guid.NewGuid(), ProvisionId = provision.Id, ProductOrganizationId = o.Id, RelationTypeId = SuggestedProductRelationType.Organization, FoundDateTime = now });
                foreach (var p in this.Offers.Where(p => Matches(provision.Desc, p.Info.Name, p.Info.Desc)))
                    found.Add(new ProvisionSuggestedProductBaseData { Id = Guid.NewGuid(), ProvisionId = provision.Id, ProductOrganizationId = p.ProductOrganization.Id, RelationTypeId = SuggestedProductRelationType.Product, FoundDateTime = now });
            }
            if (found.Count > 0)
            {
                u.Suggestions.InsertRange(0, found);
                provision.SuggestedProductsUpdatedDateTime = now;
                provision.NotificationPresent = true;
                u.Notifications.Insert(0, new NotificationItemContract { NotificationId = Guid.NewGuid(), NotificationDeliveryId = Guid.NewGuid(), NotificationTypeId = NotificationType.SuggestedProductFound, NotificationObjectId = provision.Id, Header = found.Count + " offerte per \"" + provision.Desc + "\"", NotificationDeliveryDate = now });
            }
            return new ProvisionCreateResponse { ProvisionId = provision.Id.Value };
        }

        public ProvisionContract Provision(User u, Guid? id)
        {
            var provision = u.Provisions.FirstOrDefault(p => p.Id == id);
            if (provision == null)
                throw new Fault(ErrorCode.Client0002, ErrorDesc.Client0002);
            return provision;
        }

        public ProvisionGetResponse ProvisionGet(User u, ProvisionGetRequest r)
        {
            return new ProvisionGetResponse { Provisions = u.Provisions.Where(p => r.Type == null || p.TypeId == r.Type).ToList() };
        }

        public void ProvisionRemove(User u, ProvisionRemoveRequest r)
        {
            u.Provisions.Remove(this.Provision(u, r.ProvisionId));
            u.Suggestions.RemoveAll(s => s.ProvisionId == r.ProvisionId);
        }

        public void ProvisionSetState(User u, Guid? id, ProvisionType state)
        {
            var provision = this.Provision(u, id);
            provision.TypeId = state;
            provision.CreateModifyDateTime = DateTime.Now;
        }

        public ProvisionSuggestedProductGetByOwnerResponse SuggestedByOwner(User u, ProvisionSuggestedProductGetByOwnerRequest r)
        {
            return new ProvisionSuggestedProductGetByOwnerResponse { SuggestedProducts = Page(u.Suggestions, r.StartFrom, r.EndWith) };
        }

        /// <summary>
        /// Showing a provision's suggestions clears its "new" mark.
        /// </summary>
        public ProvisionSuggestedProductGetByProvisionResponse SuggestedByProvision(User u, ProvisionSuggestedProductGetByProvisionRequest r)
        {
            this.Provision(u, r.ProvisionId).NotificationPresent = false;
            return new ProvisionSuggestedProductGetByProvisionResponse { SuggestedProducts = Page(u.Suggestions.Where(s => s.ProvisionId == r.ProvisionId), r.StartFrom, r.EndWith) };
        }

        public PurchaseGetResponse PurchaseGet(User u, PurchaseGetRequest r)
        {
            var list = u.Purchases.Select(this.ToContract).Where(p => p.Date >= r.DateFrom && p.Date <= r.DateTo);
            if (r.OrderBy == PurchaseGetOrderBy.ByPurchaseId || r.OrderBy == PurchaseGetOrderBy.ByPurchaseIdDesc)
                list = r.OrderBy == PurchaseGetOrderBy.ByPurchaseId ? list.OrderBy(p => p.Id) : list.OrderByDescending(p => p.Id);
            else
                list = r.OrderBy == PurchaseGetOrderBy.ByPurchaseDateAscPurchaseIdAsc ? list.OrderBy(p => p.Date) : list.OrderByDescending(p => p.Date);
            return new PurchaseGetResponse { Result = Page(list, r.StartIndex, r.EndIndex) };
        }

        public PurchaseGetByIdResponse PurchaseGetById(User u, PurchaseGetByIdRequest r)
        {
            var purchase = u.Purchases.FirstOrDefault(p => p.Id == r.PurchaseId);
            if (purchase == null)
                throw new Fault(ErrorCode.Client0002, ErrorDesc.Client0002);
            return new PurchaseGetByIdResponse { Result = this.ToContract(purchase) };
        }

        PurchaseContract ToContract(Purchase p)
        {
            var shop = this.Shop(p.OrganizationId);
            return new PurchaseContract { Id = p.Id, Date = DateTime.Today.AddDays(-p.DaysAgo), TotalDesc = p.Desc, TotalPrice = p.Price, OrganizationId = p.OrganizationId, OrganizationName = shop == null ? null : shop.Name };
        }

        /// <summary>
        /// File ids of the shops' logos and the offers' photos.
        /// </summary>
        public bool IsFile(Guid id)
        {
            return this.Organizations.Any(o => o.LogoImgId == id) || this.Offers.Any(p => p.Photos != null && p.Photos.Any(f => f.FileId == id));
        }

        IEnumerable<OrganizationEntity> ShopsIn(string city)
        {
            return this.Organizations.Where(o => string.IsNullOrEmpty(city) || string.Equals(o.City, city, StringComparison.OrdinalIgnoreCase));
        }

        public static string[] Words(string text)
        {
            return (text ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// True when every word of the query is found, ignoring case, in one of the texts; an
        /// empty query matches all.
        /// </summary>
        public static bool Matches(string query, params string[] texts)
        {
            return Words(query).All(w => texts.Any(t => t != null && t.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        /// <summary>
        /// Kilometres from the position to the shop; null without a position.
        /// </summary>
        static decimal? Distance(OrganizationEntity o, decimal? lat, decimal? lng)
        {
            if (lat == null || lng == null || o.Lat == null || o.Lng == null)
                return null;
            double rad = Math.PI / 180, dLat = (double)(o.Lat.Value - lat.Value) * rad, dLng = (double)(o.Lng.Value - lng.Value) * rad;
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos((double)lat.Value * rad) * Math.Cos((double)o.Lat.Value * rad) * Math.Pow(Math.Sin(dLng / 2), 2);
            return Math.Round((decimal)(12742 * Math.Asin(Math.Sqrt(a))), 3);
        }

        /// <summary>
        /// The 1-based inclusive slice from..to; all from 'from' on when 'to' is missing.
        /// </summary>
        static List<T> Page<T>(IEnumerable<T> items, long? from, long? to)
        {
            var start = Math.Max(from ?? 1, 1);
            var rest = items.Skip((int)(start - 1));
            return (to == null ? rest : rest.Take((int)Math.Max(to.Value - start + 1, 0))).ToList();
        }
    }
}
