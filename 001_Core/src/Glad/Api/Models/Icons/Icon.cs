/*
 * String constants naming icons, so code can refer to an icon without retyping its literal. Each
 * value is the constant's name in lower case with underscores turned into hyphens, as ASIAN_FOOD
 * gives "asian-food", and the entries are listed alphabetically by name. Being const fields, the
 * values are copied into each compiled caller, so changing one needs a rebuild of every assembly
 * that uses it.
 */
namespace Glad.Api.Models.Icons
{
    public class Icon
    {
	    public const string AIRPLANE = "airplane";
	    public const string ALCOHOL = "alcohol";
	    public const string AMBULANCE = "ambulance";
	    public const string ANTIQUING = "antiquing";
	    public const string ARCHERY = "archery";
	    public const string ASIAN_FOOD = "asian-food";
	    public const string BABY = "baby";
	    public const string BAKER = "baker";
	    public const string BEACH = "beach";
	    public const string BEER = "beer";
	    public const string BIKE = "bike";
	    public const string BILLIARDS = "billiards";
	    public const string BINOCULARS = "binoculars";
	    public const string BIRD = "bird";
	    public const string BOOKS = "books";
	    public const string BUS = "bus";
	    public const string BUSINESS = "business";
	    public const string CA = "ca";
	    public const string CAKE = "cake";
	    public const string CALENDAR = "calendar";
	    public const string CAMERA = "camera";
	    public const string CAMPING = "camping";
	    public const string CAR = "car";
	    public const string CHURCH = "church";
	    /// <summary>
	    /// Underscores become hyphens in the value: CLEAR_NIGHT is "clear-night", while CREDITCARD,
	    /// with no underscore, stays "creditcard".
	    /// </summary>
	    public const string CLEAR_NIGHT = "clear-night";
	    public const string CLOTHES = "clothes";
	    public const string CLOU = "clou";
	    public const string CLOUDS = "clouds";
	    public const string CLOUDY = "cloudy";
	    public const string COFFEE = "coffee";
	    public const string CONCIERGE = "concierge";
	    public const string CREDITCARD = "creditcard";
	    public const string CRUISE = "cruise";
	    public const string DARK_SUN = "dark-sun";
	    public const string DELETE = "delete";
	    public const string DENTIST = "dentist";
	    public const string DOOR = "door";
	    public const string EDUCATION = "education";
	    public const string EMAIL_OPEN = "email-open";
	    /// <summary>
	    /// Same text as the icon FacebookAction sets, but that action uses its own literal, so
	    /// changing this value does not change it.
	    /// </summary>
	    public const string FACEBOOK = "facebook";
	    public const string FAST_FOOD = "fast-food";
	    public const string FISH = "fish";
	    public const string FLOWER = "flower";
	    public const string FOG = "fog";
	    public const string FORK = "fork";
	    public const string FRUIT = "fruit";
	    public const string GAMBLE = "gamble";
	    public const string GAMING = "gaming";
	    public const string GATE = "gate";
	    public const string GIFT = "gift";
	    public const string GOLF = "golf";
	    public const string GRILL = "grill";
	    /// <summary>
	    /// Same text as ApiActions.GuestPortalGuestBook; the constants are independent, so each
	    /// must be changed on its own.
	    /// </summary>
	    public const string GUESTBOOK = "guestbook";
	    public const string GYM = "gym";
	    public const string HAIRCUT = "haircut";
	    public const string HANDICAP = "handicap";
	    public const string HIKING = "hiking";
	    public const string HORSE = "horse";
	    public const string HOSPITAL = "hospital";
	    public const string HOTEL = "hotel";
	    public const string HOUSEKEEPING = "housekeeping";
	    public const string ICE_CREAM = "ice-cream";
	    public const string JUDGE = "judge";
	    public const string KAYAK = "kayak";
	    public const string KEY = "key";
	    public const string MAKEUP = "makeup";
	    public const string MAP = "map";
	    public const string MAP_MARKER = "map-marker";
	    public const string MEAT = "meat";
	    public const string MILK = "milk";
	    public const string MONEY = "money";
	    public const string MOTORCYCLE = "motorcycle";
	    public const string MOUNTAIN = "mountain";
	    public const string MUSIC = "music";
	    public const string PAINTING = "painting";
	    /// <summary>
	    /// FavoriteAction sets this same text as a literal rather than through the constant, so the
	    /// two only match while both stay "pancakes".
	    /// </summary>
	    public const string PANCAKES = "pancakes";
	    public const string PARTLY_CLOUDY = "partly-cloudy";
	    /// <summary>
	    /// Each underscore maps to its own hyphen, giving the two-hyphen value
	    /// "partly-cloudy-night".
	    /// </summary>
	    public const string PARTLY_CLOUDY_NIGHT = "partly-cloudy-night";
	    public const string PEOPLE = "people";
	    public const string PERFORMANCE = "performance";
	    public const string PETS = "pets";
	    public const string PHONE = "phone";
	    public const string PICNIC = "picnic";
	    public const string PIZZA = "pizza";
	    public const string POLICE = "police";
	    public const string RAIN = "rain";
	    public const string RAIN_CLOUD = "rain-cloud";
	    public const string RUNNING = "running";
	    public const string RV = "rv";
	    public const string SAILING = "sailing";
	    public const string SCHOOL = "school";
	    public const string SHARE = "share";
	    public const string SHARK = "shark";
	    public const string SHOPPING_BAG = "shopping-bag";
	    public const string SHOPPING_CART = "shopping-cart";
	    /// <summary>
	    /// DefaultIcons.Property is assigned from this constant, so it follows any change here once
	    /// rebuilt.
	    /// </summary>
	    public const string SIGN = "sign";
	    public const string SKIER = "skier";
	    public const string SLEET = "sleet";
	    public const string SMOKING = "smoking";
	    /// <summary>
	    /// Not the same string as ApiActions.SMS, which is "glad_sms"; icon names and action tags
	    /// are separate sets of values, as are SHARE and ApiActions.Share.
	    /// </summary>
	    public const string SMS = "sms";
	    public const string SNORKEL = "snorkel";
	    public const string SNOW = "snow";
	    public const string SNOWBOARD = "snowboard";
	    public const string SNOWFLAKE = "snowflake";
	    public const string SODA = "soda";
	    public const string SPORTS = "sports";
	    public const string STEAK = "steak";
	    public const string SUN = "sun";
	    public const string SUNNY = "sunny";
	    public const string SURFING = "surfing";
	    public const string SWIMMING = "swimming";
	    public const string SWIMMING_POOL = "swimming-pool";
	    public const string TAG = "tag";
	    public const string TENNIS = "tennis";
	    public const string TICKET = "ticket";
	    public const string TRAIN = "train";
	    public const string TRASH = "trash";
		public const string TRUCK = "truck";
	    public const string TV = "tv";
	    public const string VIDEO = "video";
	    public const string WARNING = "warning";
	    public const string WEB = "web";
	    public const string WIFI = "wifi";
	    public const string WIND = "wind";
	    public const string WINDY = "windy";
	    public const string WINE = "wine";
	    public const string WRENCH = "wrench";
    }
}
