/*
 * Static boolean checks on strings: blank, Int32, date shape, e-mail shape, SQL keywords, matching
 * pairs and COM object creation. IsNumeric and CheckObj catch all exceptions, but IsDate and
 * CheckDatePart let conversion errors escape.
 */
using System;
using System.Web;
using System.Text.RegularExpressions;

namespace Evratia.Common
{
	public class ValidateHelper
	{
		public static bool IsBlank(string str)
		{
			if(str == null || str == "" || str.Trim() == "" || str.Equals(System.DBNull.Value))
			{
				return true;
			}
			return false;
		}

		public static bool IsNumeric(string str)
		{
			try
			{
				// Blank input is rejected before conversion, so whitespace-only text gives false
				// rather than an exception.
				if (IsBlank(str))
					return false;
				// Only Int32 text passes: "12.5" or "3000000000" throws, and the catch turns that
				// into false.
				Convert.ToInt32(str);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static bool IsDate(string strValue)
		{
			if(strValue == null)
				return false;

			// The text must contain four digits in a row somewhere before any parsing is tried.
			string Regstr=@"\d{4}";
			if(!System.Text.RegularExpressions.Regex.IsMatch(strValue,Regstr))
			{
				return false;
			}

			int i;
			int j = -1;
			int k = -1;
			int intYear, intMonth, intDay;
			if(-1 != (i = strValue.IndexOf("-")))
			{
				j = strValue.IndexOf("-", i + 1);
				k = strValue.IndexOf(" ");
			}
			else
			{
				i = strValue.IndexOf("/");
				j = strValue.IndexOf("/", i + 1);
				k = strValue.IndexOf(" ");
			}

			// Without a second separator, such as "2024-05", the text is accepted without checking
			// its parts.
			if(-1 == j)
				return true;
			// With no space, k = Length + 3, so the day runs from j + 1 to the end. For
			// "2024-02-30": i = 4, j = 7, k = 13, and the day is "30".
			if(-1 == k)
				k = strValue.Length + 3;

			intYear = System.Convert.ToInt32(strValue.Substring(0, i));
			intMonth = System.Convert.ToInt32(strValue.Substring(i + 1, j - i - 1));
			intDay = System.Convert.ToInt32(strValue.Substring(j + 1, k - j - 4));

			// This parity rule picks the 31-day months: 1, 3, 5, 7, 8, 10 and 12. February is even
			// and below 8, so it falls through.
			if((intMonth < 8 && intMonth % 2 == 1) || (intMonth >= 8 && intMonth % 2 == 0))
			{
				return intDay < 32;
			}
			if(intMonth == 2)
			{
				// Gregorian leap rule: 2024 allows day 29, 1900 does not, and "2024-02-30" is
				// rejected.
				if(intYear % 400 == 0 || (intYear % 4 == 0 && intYear % 100 > 0))
				{
					return intDay < 30;
				}
				return intDay < 29;
			}
			return intDay < 31;
		}


		public static bool IsEmail( string str )
		{
			Regex re = new Regex(@"^\w+((-\w+)|(\.\w+))*@[A-Za-z0-9]+((\.|-)[A-Za-z0-9]+)*.[A-Za-z0-9]+$");
			return re.IsMatch(str);
		}

		public static bool IsConsistant(string str1,string str2)
		{
			// Both values, as returned by StrHelper.BadChar, must be non-empty and equal, so two
			// empty inputs give false.
			if (StrHelper.BadChar(str1) != ""  && StrHelper.BadChar(str2) != "")
			{
				if (StrHelper.BadChar(str1) == StrHelper.BadChar(str2))
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsSQL(string str)
		{
			if(IsBlank(str)) return false;
			string s=@"and|execute|insert|select|delete|update|count|master|truncate|declare";
			string[] A_SQL=System.Text.RegularExpressions.Regex.Split(s,"\\|");
			for (int i=0;i<A_SQL.Length ;i++)
			{
				// Each keyword is matched as a whole word, ignoring case, so "Selected" does not
				// match but "SELECT x" does.
				if(Regex.IsMatch(str, "\\b" + A_SQL[i] + "\\b", RegexOptions.IgnoreCase)){ 
					return true;
				}
			} 
			return false;
		}

		public static bool CheckObj( string str )
		{
			try
			{
				// Any failure counts as false, including the lack of a current HTTP context.
				HttpContext.Current.Server.CreateObject( str );
				return( true );
			}
			catch
			{
				return( false );
			}
		}

		private static bool CheckDatePart( string year, string month, string day )
		{ 
			int intYear =Convert.ToInt16(year);
			int intMonth=Convert.ToInt16(month);
			int intDay=Convert.ToInt16(day);
			// Only years 1900 to 2099 pass. The Int16 conversions can throw here, and nothing
			// catches that.
			if(intYear <1900 || intYear > 2099 )
			{
				return false;
			}
			if( intMonth > 12 || intMonth <1 )
			{
				return false;
			}
			if(intDay >DateHelper.GetDaysOfMonth(intYear,intMonth)
				|| intDay <1)
			{
				return false;
			}

			return true;
		}
	}
}
