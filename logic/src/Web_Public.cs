/*
 * Shared helpers: HTML escaping, short date formatting, picking fields out of a user-agent string,
 * random digit codes, and turning input into SQL text or integer literals for the other classes.
 */
using System;
using System.Security.Cryptography;

namespace logic
{
	/// <summary>
	/// Web_Public 的摘要说明。
	/// </summary>
	public class Web_Public
	{
		public Web_Public()
		{
		}
		/// <summary>
		/// 去除用html代码
		/// </summary>
		public static  string HtmlEncode(string str)
		{
			string returnValue = str;

			returnValue = returnValue.Replace("<",
				"&lt;");
			returnValue = returnValue.Replace(">",
				"&gt;");
			returnValue = returnValue.Replace(" ",
				"&nbsp;");
			returnValue = returnValue.Replace(@"""",
				"&quot;");
			returnValue = returnValue.Replace("\'",
				"&#39");
			// Stripping \r before turning \n into <br> gives one break per line end, so "a b\r\nc"
			// becomes "a&nbsp;b<br>c".
			returnValue = returnValue.Replace("\r", "");
			returnValue = returnValue.Replace("\n",
				"<br>");

			return returnValue;
		}
		/// <summary>
		/// 获得指定格式的日期
		/// </summary>
		public static string FormatDate(string DateString)
		{
			DateTime d=Convert.ToDateTime(DateString);
			// Parts are not zero-padded, so day 7 of month 3 prints as year-3-7.
			return d.Year+"-"+d.Month+"-"+d.Day;
		}
		/// <summary>
		/// 得到客户的使用不同的浏览器类型
		/// </summary>
		public static string GetIE(string UserAgent)
		{
			// This takes the text between the first and second ';'. For example, "A (x; y; z; w)"
			// gives " y" with its leading space, and fewer than two ';' gives "".
			string str=UserAgent.Substring(UserAgent.IndexOf(";")+1);
			return str.IndexOf(";")<0 ? "" : str.Substring(0,str.IndexOf(";"));
		}
		/// <summary>
		/// 得到客户的使用的操作系统
		/// </summary>
		public static string GetOS(string UserAgent)
		{
			string str=UserAgent.Substring(UserAgent.IndexOf(";")+1);
			// This skips one more ';', so the same example gives " z".
			str=str.Substring(str.IndexOf(";")+1);
			return str.IndexOf(";")<0 ? "" : str.Substring(0,str.IndexOf(";"));
		}
		/// <summary>
		/// 获得随机码
		/// </summary>
		public static  string YanZhengMa(byte Length)
		{
			RandomNumberGenerator ran=new RNGCryptoServiceProvider();
			byte[] digit=new byte[1];
			string YZM="";

			for (int i=0;i<Length;i++ )
			{
				do
				{
					ran.GetBytes(digit);
				}
				while (digit[0]>=250);
				YZM=YZM + (digit[0]%10);
			}
			ran.Dispose();
			return YZM;
		}
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		internal static string SqlText(string value)
		{
			if (value==null)
			{
				return null;
			}
			// For example, "it's" becomes "it''s". A null result concatenated into SQL becomes an
			// empty literal.
			return value.Replace("'","''");
		}
		/// <summary>
		/// 只允许整数用于SQL
		/// </summary>
		internal static string SqlNumber(string value)
		{
			if (value==null)
			{
				return "NULL";
			}
			string number=value.Trim();
			if (number.Length==0)
			{
				return "NULL";
			}
			for (int i=0;i<number.Length;i++)
			{
				char c=number[i];
				// Only ASCII digits pass, plus one leading '-' if something follows it. So " 42 "
				// gives 42 and "-7" stays, while "-", "4.5" and "+3" give NULL.
				if ((c<'0' || c>'9') && !(i==0 && c=='-' && number.Length>1))
				{
					return "NULL";
				}
			}
			return number;
		}
	}
}
