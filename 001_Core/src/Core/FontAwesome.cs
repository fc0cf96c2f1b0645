/*
 * Holds named one-character strings, each a code point in the Unicode Private Use Area, which has
 * no standard glyphs, so the text shows the intended icon only when drawn with a font that maps
 * those code points. All data sits in public static string fields read through the type name, such
 * as FontAwesome.Check, so callers need no instance and there is no call order to follow. Many
 * names are aliases that share one code point, so two differently named fields can hold equal
 * strings. Some values are also code points that Icons hands out, and the font used at draw time
 * decides which glyph appears.
 */
using System;

namespace Core
{
	/// <summary>
	/// No instance member exists, and C# does not allow static fields to be reached through an
	/// instance, so an object of this class gives no access to the values; read them as
	/// FontAwesome.Name instead.
	/// </summary>
	public class FontAwesome
	{
		/// <summary>
		/// Builds an empty object; nothing is initialised here because every value below is a
		/// static field set when the type is first used.
		/// </summary>
		public FontAwesome() { }

		/// <summary>
		/// These fields are static but neither const nor readonly, so each value is loaded at run
		/// time rather than inlined. That keeps them out of places where C# needs a compile-time
		/// constant, such as a switch case label or an attribute argument. Any assignment to one of
		/// them changes what every later reader in the process sees.
		/// </summary>
		public static string Adjust = "\uF042";
		/// <summary>
		/// Adn is U+F170 while Adjust just above it is U+F042, because entries follow name order,
		/// not code point order. Finding whether a code point is already used means searching the
		/// whole list, not checking neighbours.
		/// </summary>
		public static string Adn = "\uF170";
		public static string AlignCenter = "\uF037";
		public static string AlignJustify = "\uF039";
		public static string AlignLeft = "\uF036";
		public static string AlignRight = "\uF038";
		public static string Ambulance = "\uF0F9";
		public static string Anchor = "\uF13D";
		public static string Android = "\uF17B";
		public static string Angellist = "\uF209";
		public static string AngleDoubleDown = "\uF103";
		/// <summary>
		/// U+F100 here is also the value Icons.GetIcon returns for "airplane", so both strings are
		/// identical. Which picture appears depends only on the font applied to the text, not on
		/// which class supplied the string.
		/// </summary>
		public static string AngleDoubleLeft = "\uF100";
		public static string AngleDoubleRight = "\uF101";
		public static string AngleDoubleUp = "\uF102";
		public static string AngleDown = "\uF107";
		public static string AngleLeft = "\uF104";
		public static string AngleRight = "\uF105";
		public static string AngleUp = "\uF106";
		public static string Apple = "\uF179";
		public static string Archive = "\uF187";
		public static string AreaChart = "\uF1FE";
		public static string ArrowCircleDown = "\uF0AB";
		public static string ArrowCircleLeft = "\uF0A8";
		public static string ArrowCircleODown = "\uF01A";
		public static string ArrowCircleOLeft = "\uF190";
		public static string ArrowCircleORight = "\uF18E";
		public static string ArrowCircleOUp = "\uF01B";
		public static string ArrowCircleRight = "\uF0A9";
		public static string ArrowCircleUp = "\uF0AA";
		public static string ArrowDown = "\uF063";
		public static string ArrowLeft = "\uF060";
		public static string ArrowRight = "\uF061";
		public static string ArrowUp = "\uF062";
		public static string Arrows = "\uF047";
		public static string ArrowsAlt = "\uF0B2";
		public static string ArrowsH = "\uF07E";
		public static string ArrowsV = "\uF07D";
		public static string Asterisk = "\uF069";
		public static string At = "\uF1FA";
		/// <summary>
		/// Automobile and Car both hold U+F1B9, so Automobile == Car is true. Changing one value
		/// without the other would make two names that currently draw the same icon draw different
		/// ones.
		/// </summary>
		public static string Automobile = "\uF1B9";
		public static string Backward = "\uF04A";
		public static string Ban = "\uF05E";
		public static string Bank = "\uF19C";
		/// <summary>
		/// BarChart and BarChartO share U+F080. Code that compares an icon string to tell the two
		/// apart cannot do so, because C# string equality compares characters and both strings are
		/// the same single character.
		/// </summary>
		public static string BarChart = "\uF080";
		public static string BarChartO = "\uF080";
		public static string Barcode = "\uF02A";
		public static string Bars = "\uF0C9";
		/// <summary>
		/// Bed and Hotel share U+F236, so either name yields the same glyph.
		/// </summary>
		public static string Bed = "\uF236";
		public static string Beer = "\uF0FC";
		public static string Behance = "\uF1B4";
		public static string BehanceSquare = "\uF1B5";
		public static string Bell = "\uF0F3";
		public static string BellO = "\uF0A2";
		public static string BellSlash = "\uF1F6";
		public static string BellSlashO = "\uF1F7";
		public static string Bicycle = "\uF206";
		public static string Binoculars = "\uF1E5";
		public static string BirthdayCake = "\uF1FD";
		public static string Bitbucket = "\uF171";
		public static string BitbucketSquare = "\uF172";
		/// <summary>
		/// Bitcoin and Btc hold the same code point U+F15A. Because both are identical string
		/// literals, C# interns them, so they are also the same string object, not just equal in
		/// value.
		/// </summary>
		public static string Bitcoin = "\uF15A";
		public static string Bold = "\uF032";
		public static string Bolt = "\uF0E7";
		public static string Bomb = "\uF1E2";
		public static string Book = "\uF02D";
		public static string Bookmark = "\uF02E";
		public static string BookmarkO = "\uF097";
		public static string Briefcase = "\uF0B1";
		public static string Btc = "\uF15A";
		public static string Bug = "\uF188";
		public static string Building = "\uF1AD";
		public static string BuildingO = "\uF0F7";
		public static string Bullhorn = "\uF0A1";
		public static string Bullseye = "\uF140";
		public static string Bus = "\uF207";
		public static string Buysellads = "\uF20D";
		/// <summary>
		/// Cab and Taxi both hold U+F1BA; the two names are interchangeable.
		/// </summary>
		public static string Cab = "\uF1BA";
		public static string Calculator = "\uF1EC";
		public static string Calendar = "\uF073";
		public static string CalendarO = "\uF133";
		public static string Camera = "\uF030";
		public static string CameraRetro = "\uF083";
		public static string Car = "\uF1B9";
		public static string CaretDown = "\uF0D7";
		public static string CaretLeft = "\uF0D9";
		public static string CaretRight = "\uF0DA";
		public static string CaretSquareODown = "\uF150";
		public static string CaretSquareOLeft = "\uF191";
		public static string CaretSquareORight = "\uF152";
		public static string CaretSquareOUp = "\uF151";
		public static string CaretUp = "\uF0D8";
		public static string CartArrowDown = "\uF218";
		public static string CartPlus = "\uF217";
		public static string Cc = "\uF20A";
		public static string CcAmex = "\uF1F3";
		public static string CcDiscover = "\uF1F2";
		public static string CcMastercard = "\uF1F1";
		public static string CcPaypal = "\uF1F4";
		public static string CcStripe = "\uF1F5";
		public static string CcVisa = "\uF1F0";
		public static string Certificate = "\uF0A3";
		/// <summary>
		/// Chain and Link share U+F0C1, and ChainBroken and Unlink share U+F127, so each pair is
		/// one glyph under two names.
		/// </summary>
		public static string Chain = "\uF0C1";
		public static string ChainBroken = "\uF127";
		public static string Check = "\uF00C";
		public static string CheckCircle = "\uF058";
		public static string CheckCircleO = "\uF05D";
		public static string CheckSquare = "\uF14A";
		public static string CheckSquareO = "\uF046";
		public static string ChevronCircleDown = "\uF13A";
		public static string ChevronCircleLeft = "\uF137";
		public static string ChevronCircleRight = "\uF138";
		public static string ChevronCircleUp = "\uF139";
		public static string ChevronDown = "\uF078";
		public static string ChevronLeft = "\uF053";
		public static string ChevronRight = "\uF054";
		public static string ChevronUp = "\uF077";
		public static string Child = "\uF1AE";
		public static string Circle = "\uF111";
		public static string CircleO = "\uF10C";
		public static string CircleONotch = "\uF1CE";
		public static string CircleThin = "\uF1DB";
		public static string Clipboard = "\uF0EA";
		public static string ClockO = "\uF017";
		/// <summary>
		/// Close, Remove and Times all hold U+F00D. Three fields name one character, so a lookup
		/// from a code point back to a name has three answers, and any reverse map built from these
		/// fields must allow duplicate values.
		/// </summary>
		public static string Close = "\uF00D";
		public static string Cloud = "\uF0C2";
		public static string CloudDownload = "\uF0ED";
		public static string CloudUpload = "\uF0EE";
		/// <summary>
		/// Cny, Jpy, Rmb and Yen all hold U+F157, one code point shared by four names.
		/// </summary>
		public static string Cny = "\uF157";
		public static string Code = "\uF121";
		public static string CodeFork = "\uF126";
		public static string Codepen = "\uF1CB";
		public static string Coffee = "\uF0F4";
		/// <summary>
		/// Cog and Gear share U+F013, and Cogs and Gears share U+F085.
		/// </summary>
		public static string Cog = "\uF013";
		public static string Cogs = "\uF085";
		public static string Columns = "\uF0DB";
		public static string Comment = "\uF075";
		public static string CommentO = "\uF0E5";
		public static string Comments = "\uF086";
		public static string CommentsO = "\uF0E6";
		public static string Compass = "\uF14E";
		public static string Compress = "\uF066";
		public static string Connectdevelop = "\uF20E";
		/// <summary>
		/// Copy and FilesO share U+F0C5, and Cut and Scissors share U+F0C4.
		/// </summary>
		public static string Copy = "\uF0C5";
		public static string Copyright = "\uF1F9";
		public static string CreditCard = "\uF09D";
		public static string Crop = "\uF125";
		public static string Crosshairs = "\uF05B";
		public static string Css3 = "\uF13C";
		public static string Cube = "\uF1B2";
		public static string Cubes = "\uF1B3";
		public static string Cut = "\uF0C4";
		public static string Cutlery = "\uF0F5";
		/// <summary>
		/// Dashboard and Tachometer both hold U+F0E4.
		/// </summary>
		public static string Dashboard = "\uF0E4";
		public static string Dashcube = "\uF210";
		public static string Database = "\uF1C0";
		/// <summary>
		/// Dedent and Outdent share U+F03B, while Indent uses a separate code point, U+F03C.
		/// </summary>
		public static string Dedent = "\uF03B";
		public static string Delicious = "\uF1A5";
		public static string Desktop = "\uF108";
		public static string Deviantart = "\uF1BD";
		public static string Diamond = "\uF219";
		public static string Digg = "\uF1A6";
		/// <summary>
		/// Dollar and Usd share U+F155, and Inr and Rupee share U+F156.
		/// </summary>
		public static string Dollar = "\uF155";
		public static string DotCircleO = "\uF192";
		public static string Download = "\uF019";
		public static string Dribbble = "\uF17D";
		public static string Dropbox = "\uF16B";
		public static string Drupal = "\uF1A9";
		/// <summary>
		/// Edit and PencilSquareO share U+F044, which differs from PencilSquare at U+F14B, so the
		/// two pencil-square names do not draw the same glyph.
		/// </summary>
		public static string Edit = "\uF044";
		public static string Eject = "\uF052";
		public static string EllipsisH = "\uF141";
		public static string EllipsisV = "\uF142";
		/// <summary>
		/// Empire and Ge share U+F1D1.
		/// </summary>
		public static string Empire = "\uF1D1";
		public static string Envelope = "\uF0E0";
		public static string EnvelopeO = "\uF003";
		public static string EnvelopeSquare = "\uF199";
		public static string Eraser = "\uF12D";
		/// <summary>
		/// Eur and Euro both hold U+F153.
		/// </summary>
		public static string Eur = "\uF153";
		public static string Euro = "\uF153";
		public static string Exchange = "\uF0EC";
		public static string Exclamation = "\uF12A";
		public static string ExclamationCircle = "\uF06A";
		/// <summary>
		/// ExclamationTriangle and Warning share U+F071. Icons also has a "warning" key, but it
		/// maps to U+F16F, so the two classes give different characters for that word.
		/// </summary>
		public static string ExclamationTriangle = "\uF071";
		public static string Expand = "\uF065";
		public static string ExternalLink = "\uF08E";
		public static string ExternalLinkSquare = "\uF14C";
		public static string Eye = "\uF06E";
		public static string EyeSlash = "\uF070";
		public static string Eyedropper = "\uF1FB";
		/// <summary>
		/// Facebook and FacebookF share U+F09A; FacebookOfficial and FacebookSquare use other code
		/// points.
		/// </summary>
		public static string Facebook = "\uF09A";
		public static string FacebookF = "\uF09A";
		public static string FacebookOfficial = "\uF230";
		public static string FacebookSquare = "\uF082";
		public static string FastBackward = "\uF049";
		public static string FastForward = "\uF050";
		public static string Fax = "\uF1AC";
		public static string Female = "\uF182";
		public static string FighterJet = "\uF0FB";
		public static string File = "\uF15B";
		/// <summary>
		/// Several file names pair up: FileArchiveO and FileZipO share U+F1C6, FileAudioO and
		/// FileSoundO share U+F1C7, FileMovieO and FileVideoO share U+F1C8, and FileImageO,
		/// FilePhotoO and FilePictureO all hold U+F1C5.
		/// </summary>
		public static string FileArchiveO = "\uF1C6";
		public static string FileAudioO = "\uF1C7";
		public static string FileCodeO = "\uF1C9";
		public static string FileExcelO = "\uF1C3";
		public static string FileImageO = "\uF1C5";
		public static string FileMovieO = "\uF1C8";
		public static string FileO = "\uF016";
		public static string FilePdfO = "\uF1C1";
		public static string FilePhotoO = "\uF1C5";
		public static string FilePictureO = "\uF1C5";
		public static string FilePowerpointO = "\uF1C4";
		public static string FileSoundO = "\uF1C7";
		public static string FileText = "\uF15C";
		public static string FileTextO = "\uF0F6";
		public static string FileVideoO = "\uF1C8";
		public static string FileWordO = "\uF1C2";
		public static string FileZipO = "\uF1C6";
		public static string FilesO = "\uF0C5";
		public static string Film = "\uF008";
		public static string Filter = "\uF0B0";
		public static string Fire = "\uF06D";
		public static string FireExtinguisher = "\uF134";
		public static string Flag = "\uF024";
		public static string FlagCheckered = "\uF11E";
		public static string FlagO = "\uF11D";
		/// <summary>
		/// Flash holds U+F0E7, the same as Bolt earlier in the list.
		/// </summary>
		public static string Flash = "\uF0E7";
		public static string Flask = "\uF0C3";
		public static string Flickr = "\uF16E";
		/// <summary>
		/// FloppyO and Save share U+F0C7.
		/// </summary>
		public static string FloppyO = "\uF0C7";
		public static string Folder = "\uF07B";
		public static string FolderO = "\uF114";
		public static string FolderOpen = "\uF07C";
		public static string FolderOpenO = "\uF115";
		public static string Font = "\uF031";
		public static string Forumbee = "\uF211";
		public static string Forward = "\uF04E";
		public static string Foursquare = "\uF180";
		public static string FrownO = "\uF119";
		/// <summary>
		/// FutbolO and SoccerBallO share U+F1E3.
		/// </summary>
		public static string FutbolO = "\uF1E3";
		public static string Gamepad = "\uF11B";
		/// <summary>
		/// Gavel and Legal both hold U+F0E3.
		/// </summary>
		public static string Gavel = "\uF0E3";
		public static string Gbp = "\uF154";
		public static string Ge = "\uF1D1";
		public static string Gear = "\uF013";
		public static string Gears = "\uF085";
		/// <summary>
		/// Genderless holds U+F1DB, the same as CircleThin, so the two names draw one glyph.
		/// </summary>
		public static string Genderless = "\uF1DB";
		public static string Gift = "\uF06B";
		public static string Git = "\uF1D3";
		public static string GitSquare = "\uF1D2";
		public static string Github = "\uF09B";
		public static string GithubAlt = "\uF113";
		public static string GithubSquare = "\uF092";
		/// <summary>
		/// Gittip and Gratipay share U+F184.
		/// </summary>
		public static string Gittip = "\uF184";
		public static string Glass = "\uF000";
		public static string Globe = "\uF0AC";
		public static string Google = "\uF1A0";
		public static string GooglePlus = "\uF0D5";
		public static string GooglePlusSquare = "\uF0D4";
		public static string GoogleWallet = "\uF1EE";
		/// <summary>
		/// GraduationCap and MortarBoard share U+F19D.
		/// </summary>
		public static string GraduationCap = "\uF19D";
		public static string Gratipay = "\uF184";
		/// <summary>
		/// Group and Users both hold U+F0C0.
		/// </summary>
		public static string Group = "\uF0C0";
		public static string HSquare = "\uF0FD";
		public static string HackerNews = "\uF1D4";
		public static string HandODown = "\uF0A7";
		public static string HandOLeft = "\uF0A5";
		public static string HandORight = "\uF0A4";
		public static string HandOUp = "\uF0A6";
		public static string HddO = "\uF0A0";
		public static string Header = "\uF1DC";
		public static string Headphones = "\uF025";
		public static string Heart = "\uF004";
		public static string HeartO = "\uF08A";
		public static string Heartbeat = "\uF21E";
		public static string History = "\uF1DA";
		public static string Home = "\uF015";
		public static string HospitalO = "\uF0F8";
		public static string Hotel = "\uF236";
		public static string Html5 = "\uF13B";
		public static string Ils = "\uF20B";
		/// <summary>
		/// Image, Photo and PictureO all hold U+F03E.
		/// </summary>
		public static string Image = "\uF03E";
		public static string Inbox = "\uF01C";
		public static string Indent = "\uF03C";
		public static string Info = "\uF129";
		public static string InfoCircle = "\uF05A";
		public static string Inr = "\uF156";
		public static string Instagram = "\uF16D";
		/// <summary>
		/// Bank, Institution and University all hold U+F19C.
		/// </summary>
		public static string Institution = "\uF19C";
		public static string Ioxhost = "\uF208";
		public static string Italic = "\uF033";
		public static string Joomla = "\uF1AA";
		public static string Jpy = "\uF157";
		public static string Jsfiddle = "\uF1CC";
		public static string Key = "\uF084";
		public static string KeyboardO = "\uF11C";
		/// <summary>
		/// Krw and Won share U+F159.
		/// </summary>
		public static string Krw = "\uF159";
		public static string Language = "\uF1AB";
		public static string Laptop = "\uF109";
		public static string Lastfm = "\uF202";
		public static string LastfmSquare = "\uF203";
		public static string Leaf = "\uF06C";
		public static string Leanpub = "\uF212";
		public static string Legal = "\uF0E3";
		public static string LemonO = "\uF094";
		public static string LevelDown = "\uF149";
		public static string LevelUp = "\uF148";
		/// <summary>
		/// LifeBouy, LifeBuoy, LifeRing, LifeSaver and Support all hold U+F1CD. Five names give one
		/// character, the largest alias group in the list.
		/// </summary>
		public static string LifeBouy = "\uF1CD";
		public static string LifeBuoy = "\uF1CD";
		public static string LifeRing = "\uF1CD";
		public static string LifeSaver = "\uF1CD";
		public static string LightbulbO = "\uF0EB";
		public static string LineChart = "\uF201";
		public static string Link = "\uF0C1";
		public static string Linkedin = "\uF0E1";
		public static string LinkedinSquare = "\uF08C";
		public static string Linux = "\uF17C";
		public static string List = "\uF03A";
		public static string ListAlt = "\uF022";
		public static string ListOl = "\uF0CB";
		public static string ListUl = "\uF0CA";
		public static string LocationArrow = "\uF124";
		public static string Lock = "\uF023";
		public static string LongArrowDown = "\uF175";
		public static string LongArrowLeft = "\uF177";
		public static string LongArrowRight = "\uF178";
		public static string LongArrowUp = "\uF176";
		public static string Magic = "\uF0D0";
		public static string Magnet = "\uF076";
		/// <summary>
		/// MailForward and Share share U+F064, MailReply and Reply share U+F112, and MailReplyAll
		/// and ReplyAll share U+F122.
		/// </summary>
		public static string MailForward = "\uF064";
		public static string MailReply = "\uF112";
		public static string MailReplyAll = "\uF122";
		public static string Male = "\uF183";
		public static string MapMarker = "\uF041";
		public static string Mars = "\uF222";
		public static string MarsDouble = "\uF227";
		public static string MarsStroke = "\uF229";
		public static string MarsStrokeH = "\uF22B";
		public static string MarsStrokeV = "\uF22A";
		public static string Maxcdn = "\uF136";
		public static string Meanpath = "\uF20C";
		public static string Medium = "\uF23A";
		public static string Medkit = "\uF0FA";
		public static string MehO = "\uF11A";
		public static string Mercury = "\uF223";
		public static string Microphone = "\uF130";
		public static string MicrophoneSlash = "\uF131";
		public static string Minus = "\uF068";
		public static string MinusCircle = "\uF056";
		public static string MinusSquare = "\uF146";
		public static string MinusSquareO = "\uF147";
		/// <summary>
		/// Mobile and MobilePhone both hold U+F10B.
		/// </summary>
		public static string Mobile = "\uF10B";
		public static string MobilePhone = "\uF10B";
		public static string Money = "\uF0D6";
		public static string MoonO = "\uF186";
		public static string MortarBoard = "\uF19D";
		public static string Motorcycle = "\uF21C";
		public static string Music = "\uF001";
		/// <summary>
		/// Bars, Navicon and Reorder all hold U+F0C9.
		/// </summary>
		public static string Navicon = "\uF0C9";
		public static string Neuter = "\uF22C";
		public static string NewspaperO = "\uF1EA";
		public static string Openid = "\uF19B";
		public static string Outdent = "\uF03B";
		public static string Pagelines = "\uF18C";
		public static string PaintBrush = "\uF1FC";
		/// <summary>
		/// PaperPlane and Send share U+F1D8, and PaperPlaneO and SendO share U+F1D9.
		/// </summary>
		public static string PaperPlane = "\uF1D8";
		public static string PaperPlaneO = "\uF1D9";
		public static string Paperclip = "\uF0C6";
		public static string Paragraph = "\uF1DD";
		/// <summary>
		/// Paste holds U+F0EA, the same as Clipboard.
		/// </summary>
		public static string Paste = "\uF0EA";
		public static string Pause = "\uF04C";
		public static string Paw = "\uF1B0";
		public static string Paypal = "\uF1ED";
		public static string Pencil = "\uF040";
		public static string PencilSquare = "\uF14B";
		public static string PencilSquareO = "\uF044";
		public static string Phone = "\uF095";
		public static string PhoneSquare = "\uF098";
		public static string Photo = "\uF03E";
		public static string PictureO = "\uF03E";
		public static string PieChart = "\uF200";
		public static string PiedPiper = "\uF1A7";
		public static string PiedPiperAlt = "\uF1A8";
		public static string Pinterest = "\uF0D2";
		public static string PinterestP = "\uF231";
		public static string PinterestSquare = "\uF0D3";
		public static string Plane = "\uF072";
		public static string Play = "\uF04B";
		public static string PlayCircle = "\uF144";
		public static string PlayCircleO = "\uF01D";
		public static string Plug = "\uF1E6";
		public static string Plus = "\uF067";
		public static string PlusCircle = "\uF055";
		public static string PlusSquare = "\uF0FE";
		public static string PlusSquareO = "\uF196";
		public static string PowerOff = "\uF011";
		public static string Print = "\uF02F";
		public static string PuzzlePiece = "\uF12E";
		public static string Qq = "\uF1D6";
		public static string Qrcode = "\uF029";
		public static string Question = "\uF128";
		public static string QuestionCircle = "\uF059";
		public static string QuoteLeft = "\uF10D";
		public static string QuoteRight = "\uF10E";
		/// <summary>
		/// Ra and Rebel share U+F1D0.
		/// </summary>
		public static string Ra = "\uF1D0";
		public static string Random = "\uF074";
		public static string Rebel = "\uF1D0";
		public static string Recycle = "\uF1B8";
		public static string Reddit = "\uF1A1";
		public static string RedditSquare = "\uF1A2";
		public static string Refresh = "\uF021";
		public static string Remove = "\uF00D";
		public static string Renren = "\uF18B";
		public static string Reorder = "\uF0C9";
		/// <summary>
		/// Repeat and RotateRight share U+F01E, while RotateLeft and Undo share U+F0E2.
		/// </summary>
		public static string Repeat = "\uF01E";
		public static string Reply = "\uF112";
		public static string ReplyAll = "\uF122";
		public static string Retweet = "\uF079";
		public static string Rmb = "\uF157";
		public static string Road = "\uF018";
		public static string Rocket = "\uF135";
		public static string RotateLeft = "\uF0E2";
		public static string RotateRight = "\uF01E";
		/// <summary>
		/// Rouble, Rub and Ruble all hold U+F158.
		/// </summary>
		public static string Rouble = "\uF158";
		public static string Rss = "\uF09E";
		public static string RssSquare = "\uF143";
		public static string Rub = "\uF158";
		public static string Ruble = "\uF158";
		public static string Rupee = "\uF156";
		public static string Save = "\uF0C7";
		public static string Scissors = "\uF0C4";
		public static string Search = "\uF002";
		public static string SearchMinus = "\uF010";
		public static string SearchPlus = "\uF00E";
		public static string Sellsy = "\uF213";
		public static string Send = "\uF1D8";
		public static string SendO = "\uF1D9";
		public static string Server = "\uF233";
		public static string Share = "\uF064";
		public static string ShareAlt = "\uF1E0";
		public static string ShareAltSquare = "\uF1E1";
		public static string ShareSquare = "\uF14D";
		public static string ShareSquareO = "\uF045";
		/// <summary>
		/// Ils, Shekel and Sheqel all hold U+F20B.
		/// </summary>
		public static string Shekel = "\uF20B";
		public static string Sheqel = "\uF20B";
		public static string Shield = "\uF132";
		public static string Ship = "\uF21A";
		public static string Shirtsinbulk = "\uF214";
		public static string ShoppingCart = "\uF07A";
		public static string SignIn = "\uF090";
		public static string SignOut = "\uF08B";
		public static string Signal = "\uF012";
		public static string Simplybuilt = "\uF215";
		public static string Sitemap = "\uF0E8";
		public static string Skyatlas = "\uF216";
		public static string Skype = "\uF17E";
		public static string Slack = "\uF198";
		public static string Sliders = "\uF1DE";
		public static string Slideshare = "\uF1E7";
		public static string SmileO = "\uF118";
		public static string SoccerBallO = "\uF1E3";
		/// <summary>
		/// Sort and Unsorted share U+F0DC. SortDesc and SortDown share U+F0DD, and SortAsc and
		/// SortUp share U+F0DE.
		/// </summary>
		public static string Sort = "\uF0DC";
		public static string SortAlphaAsc = "\uF15D";
		public static string SortAlphaDesc = "\uF15E";
		public static string SortAmountAsc = "\uF160";
		public static string SortAmountDesc = "\uF161";
		public static string SortAsc = "\uF0DE";
		public static string SortDesc = "\uF0DD";
		public static string SortDown = "\uF0DD";
		public static string SortNumericAsc = "\uF162";
		public static string SortNumericDesc = "\uF163";
		public static string SortUp = "\uF0DE";
		public static string Soundcloud = "\uF1BE";
		public static string SpaceShuttle = "\uF197";
		public static string Spinner = "\uF110";
		public static string Spoon = "\uF1B1";
		public static string Spotify = "\uF1BC";
		public static string Square = "\uF0C8";
		public static string SquareO = "\uF096";
		public static string StackExchange = "\uF18D";
		public static string StackOverflow = "\uF16C";
		public static string Star = "\uF005";
		public static string StarHalf = "\uF089";
		/// <summary>
		/// StarHalfEmpty, StarHalfFull and StarHalfO all hold U+F123, but StarHalf is a different
		/// code point, U+F089.
		/// </summary>
		public static string StarHalfEmpty = "\uF123";
		public static string StarHalfFull = "\uF123";
		public static string StarHalfO = "\uF123";
		public static string StarO = "\uF006";
		public static string Steam = "\uF1B6";
		public static string SteamSquare = "\uF1B7";
		public static string StepBackward = "\uF048";
		public static string StepForward = "\uF051";
		public static string Stethoscope = "\uF0F1";
		public static string Stop = "\uF04D";
		public static string StreetView = "\uF21D";
		public static string Strikethrough = "\uF0CC";
		public static string Stumbleupon = "\uF1A4";
		public static string StumbleuponCircle = "\uF1A3";
		public static string Subscript = "\uF12C";
		public static string Subway = "\uF239";
		public static string Suitcase = "\uF0F2";
		public static string SunO = "\uF185";
		public static string Superscript = "\uF12B";
		public static string Support = "\uF1CD";
		public static string Table = "\uF0CE";
		public static string Tablet = "\uF10A";
		public static string Tachometer = "\uF0E4";
		public static string Tag = "\uF02B";
		public static string Tags = "\uF02C";
		public static string Tasks = "\uF0AE";
		public static string Taxi = "\uF1BA";
		public static string TencentWeibo = "\uF1D5";
		public static string Terminal = "\uF120";
		public static string TextHeight = "\uF034";
		public static string TextWidth = "\uF035";
		public static string Th = "\uF00A";
		public static string ThLarge = "\uF009";
		public static string ThList = "\uF00B";
		public static string ThumbTack = "\uF08D";
		public static string ThumbsDown = "\uF165";
		public static string ThumbsODown = "\uF088";
		public static string ThumbsOUp = "\uF087";
		public static string ThumbsUp = "\uF164";
		public static string Ticket = "\uF145";
		public static string Times = "\uF00D";
		public static string TimesCircle = "\uF057";
		public static string TimesCircleO = "\uF05C";
		public static string Tint = "\uF043";
		/// <summary>
		/// The Toggle direction names reuse the CaretSquareO code points: ToggleDown and
		/// CaretSquareODown are U+F150, ToggleUp is U+F151, ToggleRight is U+F152 and ToggleLeft is
		/// U+F191. ToggleOff and ToggleOn have their own values.
		/// </summary>
		public static string ToggleDown = "\uF150";
		public static string ToggleLeft = "\uF191";
		public static string ToggleOff = "\uF204";
		public static string ToggleOn = "\uF205";
		public static string ToggleRight = "\uF152";
		public static string ToggleUp = "\uF151";
		public static string Train = "\uF238";
		public static string Transgender = "\uF224";
		public static string TransgenderAlt = "\uF225";
		public static string Trash = "\uF1F8";
		public static string TrashO = "\uF014";
		public static string Tree = "\uF1BB";
		public static string Trello = "\uF181";
		public static string Trophy = "\uF091";
		public static string Truck = "\uF0D1";
		/// <summary>
		/// Try and TurkishLira share U+F195.
		/// </summary>
		public static string Try = "\uF195";
		public static string Tty = "\uF1E4";
		public static string Tumblr = "\uF173";
		public static string TumblrSquare = "\uF174";
		public static string TurkishLira = "\uF195";
		public static string Twitch = "\uF1E8";
		public static string Twitter = "\uF099";
		public static string TwitterSquare = "\uF081";
		public static string Umbrella = "\uF0E9";
		public static string Underline = "\uF0CD";
		public static string Undo = "\uF0E2";
		public static string University = "\uF19C";
		public static string Unlink = "\uF127";
		public static string Unlock = "\uF09C";
		public static string UnlockAlt = "\uF13E";
		public static string Unsorted = "\uF0DC";
		public static string Upload = "\uF093";
		public static string Usd = "\uF155";
		public static string User = "\uF007";
		public static string UserMd = "\uF0F0";
		public static string UserPlus = "\uF234";
		public static string UserSecret = "\uF21B";
		public static string UserTimes = "\uF235";
		public static string Users = "\uF0C0";
		public static string Venus = "\uF221";
		public static string VenusDouble = "\uF226";
		public static string VenusMars = "\uF228";
		public static string Viacoin = "\uF237";
		public static string VideoCamera = "\uF03D";
		public static string VimeoSquare = "\uF194";
		public static string Vine = "\uF1CA";
		public static string Vk = "\uF189";
		public static string VolumeDown = "\uF027";
		public static string VolumeOff = "\uF026";
		public static string VolumeUp = "\uF028";
		public static string Warning = "\uF071";
		/// <summary>
		/// Wechat and Weixin share U+F1D7.
		/// </summary>
		public static string Wechat = "\uF1D7";
		public static string Weibo = "\uF18A";
		public static string Weixin = "\uF1D7";
		public static string Whatsapp = "\uF232";
		public static string Wheelchair = "\uF193";
		public static string Wifi = "\uF1EB";
		public static string Windows = "\uF17A";
		public static string Won = "\uF159";
		public static string Wordpress = "\uF19A";
		public static string Wrench = "\uF0AD";
		public static string Xing = "\uF168";
		public static string XingSquare = "\uF169";
		public static string Yahoo = "\uF19E";
		public static string Yelp = "\uF1E9";
		public static string Yen = "\uF157";
		public static string Youtube = "\uF167";
		public static string YoutubePlay = "\uF16A";
		public static string YoutubeSquare = "\uF166";
	}
}
