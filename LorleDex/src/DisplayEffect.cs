/*
 * Holds one set of display timing and refresh settings. The value -255 marks a setting as unset.
 * CreateEmpty fills every field with that value. ToString prints only the fields above it, and
 * Clone copies all fields. Equality compares a fixed subset of fields, and a constant hash code
 * keeps hashing consistent with that equality.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LorleDex
{
	public class DisplayEffect
	{

		public int DisplayModel;
		public int SclkLen;
		public int SclkPhase;
		public int GreySclkLen;
		public int OELen;
		public int Grey;
		public int RowTime;
		public int RowPos;
		public int CloseEnValidity;
		public int CloseEnTime;
		public int RefreshFrequency;
		public int MaxReflashRatio;
		public int ReflashRatio;
		public int DutyRatio;
		public int DBCount;

		public int RealOELen;
		public int RealRowTime;
		public int BrightnessRatio;

		/// <summary>
		/// Each field starts at -255, so ToString returns an empty string until a value is
		/// assigned.
		/// </summary>
		public static DisplayEffect CreateEmpty() {
			return new DisplayEffect {
				DisplayModel = -255,
				SclkLen = -255,
				SclkPhase = -255,
				GreySclkLen = -255,
				OELen = -255,
				Grey = -255,
				RowTime = -255,
				RowPos = -255,
				CloseEnValidity = -255,
				CloseEnTime = -255,
				RefreshFrequency = -255,
				MaxReflashRatio = -255,
				ReflashRatio = -255,
				DutyRatio = -255,
				DBCount = -255,
				RealOELen = -255,
				RealRowTime = -255,
				BrightnessRatio = -255,
			};
		}

		/// <summary>
		/// Every field is an int, so this field-by-field copy shares no state with the source.
		/// </summary>
		public DisplayEffect Clone() {
			return new DisplayEffect {
				DisplayModel = DisplayModel,
				SclkLen = SclkLen,
				SclkPhase = SclkPhase,
				GreySclkLen = GreySclkLen,
				OELen = OELen,
				Grey = Grey,
				RowTime = RowTime,
				RowPos = RowPos,
				CloseEnValidity = CloseEnValidity,
				CloseEnTime = CloseEnTime,
				RefreshFrequency = RefreshFrequency,
				MaxReflashRatio = MaxReflashRatio,
				ReflashRatio = ReflashRatio,
				DutyRatio = DutyRatio,
				DBCount = DBCount,
				RealOELen = RealOELen,
				RealRowTime = RealRowTime,
				BrightnessRatio = BrightnessRatio,
			};
		}

		/// <summary>
		/// Two nulls, or the same reference, are equal, while one null is not. Only the listed
		/// settings are compared, so MaxReflashRatio, RealOELen, RealRowTime and BrightnessRatio
		/// never affect the result.
		/// </summary>
		public static bool operator ==(DisplayEffect a, DisplayEffect b) {
			if (ReferenceEquals(a, b)) {
				return true;
			}
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) {
				return false;
			}
			if (a.DisplayModel != b.DisplayModel) {
				return false;
			}
			if (a.SclkLen != b.SclkLen) {
				return false;
			}
			if (a.SclkPhase != b.SclkPhase) {
				return false;
			}
			if (a.GreySclkLen != b.GreySclkLen) {
				return false;
			}
			if (a.OELen != b.OELen) {
				return false;
			}
			if (a.Grey != b.Grey) {
				return false;
			}
			if (a.RowTime != b.RowTime) {
				return false;
			}
			if (a.RowPos != b.RowPos) {
				return false;
			}
			if (a.CloseEnValidity != b.CloseEnValidity) {
				return false;
			}
			if (a.CloseEnTime != b.CloseEnTime) {
				return false;
			}
			if (a.RefreshFrequency != b.RefreshFrequency) {
				return false;
			}
			if (a.ReflashRatio != b.ReflashRatio) {
				return false;
			}
			if (a.DutyRatio != b.DutyRatio) {
				return false;
			}
			if (a.DBCount != b.DBCount) {
				return false;
			}
			return true;
		}

		public static bool operator !=(DisplayEffect a, DisplayEffect b) {
			return !(a == b);
		}

		public override bool Equals(object a) {
			// The cast lets a null argument reach the null handling in ==, which returns false for
			// a non-null this.
			return this == (DisplayEffect)a;
		}

		public override int GetHashCode() {
			// Equal instances must share a hash. A constant satisfies that whatever fields differ,
			// at the cost of one hash bucket.
			return 0;
		}

		public override string ToString() {
			var props = new Dictionary<string, int> {
				{"DisplayModel", DisplayModel},
				{"SclkLen", SclkLen},
				{"SclkPhase", SclkPhase},
				{"GreySclkLen", GreySclkLen},
				{"OELen", OELen},
				{"Grey", Grey},
				{"RowTime", RowTime},
				{"RowPos", RowPos},
				{"CloseEnValidity", CloseEnValidity},
				{"CloseEnTime", CloseEnTime},
				{"RefreshFrequency", RefreshFrequency},
				{"MaxReflashRatio", MaxReflashRatio},
				{"ReflashRatio", ReflashRatio},
				{"DutyRatio", DutyRatio},
				{"DBCount", DBCount},
				{"RealOELen", RealOELen},
				{"RealRowTime", RealRowTime},
				{"BrightnessRatio", BrightnessRatio},
			};
			string result = "";
			foreach (var pair in props) {
				// Unset values are skipped. For example, if only Grey = 12 is set, the result is
				// "Grey = 12\r\n".
				if (pair.Value > -255) {
					result += pair.Key + " = " + pair.Value + "\r\n";
				}
			}
			return result;
		}
	}
}
