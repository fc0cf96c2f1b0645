/*
 * Maps short lowercase, hyphenated names to one-character strings in the Unicode Private Use Area
 * through a single static dictionary, and GetIcon is the only way to read it. GetIcon turns dots
 * into hyphens before the lookup and returns an empty string for unknown names. The returned code
 * points fall in a range FontAwesome also uses, so which glyph is drawn depends on the font
 * applied to the text.
 */
using System;
using System.Collections.Generic;

namespace Core
{
	/// <summary>
	/// Instances hold no state; callers use the static GetIcon.
	/// </summary>
	public class Icons
	{
		/// <summary>
		/// Built once by a collection initializer that calls Add for each pair, so listing the same
		/// key twice would throw an ArgumentException during type initialisation, and every use of
		/// the class would then fail. Several keys share a value, such as "partly-cloudy" and
		/// "partly-cloudy-day" at U+F147, and "sunny" and "clear-day" at U+F163. Keys use the
		/// default ordinal comparer, so matching is case-sensitive.
		/// </summary>
		static Dictionary<string,string> IconDictionary = new Dictionary<string, string>{
				{"airplane", "\uF100" },
				{"alcohol", "\uF101" },
				{"ambulance", "\uF102" },
				{"antiquing", "\uF103" },
				{"archery", "\uF104" },
				{"asian-food", "\uF105" },
				{"baby", "\uF106" },
				{"baker", "\uF107" },
				{"beach", "\uF108" },
				{"beer", "\uF109" },
				{"bike", "\uF10A" },
				{"billiards", "\uF10B" },
				{"binoculars", "\uF10C" },
				{"bird", "\uF10D" },
				{"books", "\uF10E" },
				{"bus", "\uF10F" },
				{"business", "\uF110" },
				{"ca", "\uF111" },
				{"cake", "\uF112" },
				{"calendar", "\uF113" },
				{"camera", "\uF114" },
				{"camping", "\uF115" },
				{"car", "\uF116" },
				{"church", "\uF117" },
				{"clear-night", "\uF118" },
				{"clothes", "\uF119" },
				{"clou", "\uF11A" },
				{"clouds", "\uF11B" },
				{"cloudy", "\uF11C" },
				{"coffee", "\uF11D" },
				{"concierge", "\uF11E" },
				{"creditcard", "\uF11F" },
				{"cruise", "\uF120" },
				{"dark-sun", "\uF121" },
				{"delete", "\uF176" },
				{"dentist", "\uF122" },
				{"door", "\uF123" },
				{"education", "\uF124" },
				{"email-open", "\uF177" },
				{"facebook", "\uF125" },
				{"fast-food", "\uF126" },
				{"fish", "\uF127" },
				{"flower", "\uF128" },
				{"fog", "\uF129" },
				{"fork", "\uF12A" },
				{"fruit", "\uF12B" },
				{"gamble", "\uF12C" },
				{"gaming", "\uF12D" },
				{"gate", "\uF12E" },
				{"gift", "\uF12F" },
				{"golf", "\uF130" },
				{"grill", "\uF131" },
				{"guestbook", "\uF178" },
				{"gym", "\uF132" },
				{"haircut", "\uF133" },
				{"handicap", "\uF134" },
				{"hiking", "\uF135" },
				{"horse", "\uF136" },
				{"hospital", "\uF137" },
				{"hotel", "\uF138" },
				{"housekeeping", "\uF139" },
				{"ice-cream", "\uF13A" },
				{"judge", "\uF13B" },
				{"kayak", "\uF13C" },
				{"key", "\uF13D" },
				{"makeup", "\uF13E" },
				{"map", "\uF179" },
				{"map-marker", "\uF17A" },
				{"meat", "\uF13F" },
				{"milk", "\uF140" },
				{"money", "\uF141" },
				{"motorcycle", "\uF142" },
				{"mountain", "\uF143" },
				{"music", "\uF144" },
				{"painting", "\uF145" },
				{"pancakes", "\uF146" },
				{"partly-cloudy", "\uF147" },
				{"partly-cloudy-day", "\uF147" },
				{"partly-cloudy-night", "\uF148" },
				{"people", "\uF149" },
				{"performance", "\uF14A" },
				{"pets", "\uF14B" },
				{"phone", "\uF14C" },
				{"picnic", "\uF14D" },
				{"pizza", "\uF14E" },
				{"police", "\uF14F" },
				{"rain", "\uF150" },
				{"rain-cloud", "\uF17B" },
				{"running", "\uF151" },
				{"rv", "\uF152" },
				{"sailing", "\uF153" },
				{"school", "\uF154" },
				{"share", "\uF17C" },
				{"shark", "\uF155" },
				{"shopping-bag", "\uF156" },
				{"shopping-cart", "\uF157" },
				{"sign", "\uF158" },
				{"skier", "\uF159" },
				{"sleet", "\uF15A" },
				{"smoking", "\uF15B" },
				{"sms", "\uF17D" },
				{"snorkel", "\uF15C" },
				{"snow", "\uF15D" },
				{"snowboard", "\uF15E" },
				{"snowflake", "\uF17E" },
				{"soda", "\uF15F" },
				{"sports", "\uF160" },
				{"steak", "\uF161" },
				{"sun", "\uF162" },
				{"sunny", "\uF163" },
				{"clear-day", "\uF163" },
				{"surfing", "\uF164" },
				{"swimming", "\uF165" },
				{"swimming-pool", "\uF166" },
				{"tag", "\uF167" },
				{"tennis", "\uF168" },
				{"ticket", "\uF169" },
				{"train", "\uF16A" },
				{"trash", "\uF16B" },
				{"truck", "\uF16C" },
				{"tv", "\uF16D" },
				{"video", "\uF16E" },
				{"warning", "\uF16F" },
				{"web", "\uF170" },
				{"wifi", "\uF171" },
				{"wind", "\uF172" },
				{"windy", "\uF173" },
				{"wine", "\uF174" },
				{"wrench", "\uF175" },
			};
		public Icons ()
		{
		}
		/// <summary>
		/// Returns the mapped character, or string.Empty when the name is not found. For example,
		/// "Rain" returns empty because lookups are case-sensitive. A null key throws at the
		/// Replace call before the lookup.
		/// </summary>
		public static string GetIcon(string key)
		{
			// Keys only contain hyphens, so a dotted name such as "partly.cloudy.night" is
			// rewritten to "partly-cloudy-night" and found as U+F148.
			key = key.Replace(".","-");
			if (IconDictionary.ContainsKey(key))
			{
				return IconDictionary[key];
			}
			// Callers get an empty string rather than null or an exception, so concatenating the
			// result for an unknown name adds nothing to the text.
			return string.Empty;
		}
	}
}
