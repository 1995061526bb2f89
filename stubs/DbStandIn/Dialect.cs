// Stand-in for the SQL Server / Access database over SQLite: rewrites the SQL Server / Access constructs that the site sends into SQLite's.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace DbStandIn
{
	/// <summary>
	/// Rewrites, outside quoted text and quoted names, only these constructs of the given dialect:
	/// SELECT TOP n (at any depth) into LIMIT n at the end of that SELECT;
	/// getdate() and Now() into the local time; datediff(day,a,b) into a day count;
	/// DELETE t / INSERT t without FROM / INTO; 'alias'=expr in a select list into expr AS alias;
	/// @@IDENTITY into last_insert_rowid(). Everything else reaches SQLite as written.
	/// </summary>
	public static class Dialect
	{
		private const char Hidden = '\u0001';
		private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
		private static readonly Regex TopRe = new Regex(@"\bselect\s+(top\s+(\d+)\s+)", Opt);
		private static readonly Regex NowRe = new Regex(@"\b(?:getdate|now)\s*\(\s*\)", Opt);
		private static readonly Regex IdentityRe = new Regex(@"@@identity\b", Opt);
		private static readonly Regex DateDiffRe = new Regex(@"\bdatediff\s*\(", Opt);
		private static readonly Regex AliasRe = new Regex(@"(?:,|\bselect\b)\s*('" + Hidden + @"*')\s*=\s*", Opt);
		private static readonly Regex StatementRe = new Regex(@"(?:^|;)\s*(?:(delete)|(insert))(?>\s+)(?!(?:from|into)\b)", Opt);
		private static readonly Regex FromRe = new Regex(@"\Gfrom\b", Opt);

		public static string Rewrite(string sql)
		{
			if (string.IsNullOrEmpty(sql))
				return sql;
			sql = ReplaceAll(sql, NowRe, "datetime('now','localtime')");
			sql = ReplaceAll(sql, IdentityRe, "last_insert_rowid()");
			sql = DateDiff(sql);
			sql = Aliases(sql);
			sql = Statements(sql);
			sql = Top(sql);
			return sql;
		}

		/// <summary>
		/// The text with the inside of every '...', "...", [...] and `...` replaced by a hidden
		/// character, so that positions match the text and nothing quoted is taken for SQL.
		/// </summary>
		private static string Mask(string sql)
		{
			StringBuilder m = new StringBuilder(sql);
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				char close = c == '\'' ? '\'' : c == '"' ? '"' : c == '`' ? '`' : c == '[' ? ']' : '\0';
				if (close == '\0')
				{
					i++;
					continue;
				}
				int j = i + 1;
				while (j < sql.Length)
				{
					if (sql[j] == close)
					{
						if (close != ']' && j + 1 < sql.Length && sql[j + 1] == close)
						{
							j += 2;
							continue;
						}
						break;
					}
					j++;
				}
				for (int k = i + 1; k < j && k < sql.Length; k++)
					m[k] = Hidden;
				i = j + 1;
			}
			return m.ToString();
		}

		private static string ReplaceAll(string sql, Regex re, string replacement)
		{
			MatchCollection ms = re.Matches(Mask(sql));
			for (int i = ms.Count - 1; i >= 0; i--)
				sql = sql.Remove(ms[i].Index, ms[i].Length).Insert(ms[i].Index, replacement);
			return sql;
		}

		/// <summary>
		/// Where the expression or SELECT that starts at start ends: before the ) that closes
		/// the enclosing bracket, before a ; at its depth, at the end, or (when stopAtListEnd)
		/// before a , or FROM at its depth.
		/// </summary>
		private static int End(string mask, int start, bool stopAtListEnd)
		{
			int depth = 0;
			for (int i = start; i < mask.Length; i++)
			{
				char c = mask[i];
				if (c == '(')
					depth++;
				else if (c == ')')
				{
					if (depth == 0)
						return i;
					depth--;
				}
				else if (depth == 0 && c == ';')
					return i;
				else if (depth == 0 && stopAtListEnd && (c == ',' || (FromRe.IsMatch(mask, i) && (i == 0 || !IsWordChar(mask[i - 1])))))
					return i;
			}
			return mask.Length;
		}

		private static bool IsWordChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_';
		}

		private static string Top(string sql)
		{
			while (true)
			{
				string mask = Mask(sql);
				MatchCollection ms = TopRe.Matches(mask);
				if (ms.Count == 0)
					return sql;
				Match m = ms[ms.Count - 1];
				int end = End(mask, m.Index + m.Length, false);
				sql = sql.Insert(end, " LIMIT " + m.Groups[2].Value).Remove(m.Groups[1].Index, m.Groups[1].Length);
			}
		}

		private static string Statements(string sql)
		{
			MatchCollection ms = StatementRe.Matches(Mask(sql));
			for (int i = ms.Count - 1; i >= 0; i--)
			{
				Match m = ms[i];
				sql = sql.Insert(m.Index + m.Length, m.Groups[1].Success ? "FROM " : "INTO ");
			}
			return sql;
		}

		private static string DateDiff(string sql)
		{
			int before = sql.Length;
			while (true)
			{
				string mask = Mask(sql);
				Match m = null;
				foreach (Match x in DateDiffRe.Matches(mask))
				{
					if (x.Index < before)
						m = x;
				}
				if (m == null)
					return sql;
				before = m.Index;
				int open = m.Index + m.Length;
				int close = End(mask, open, false);
				if (close >= sql.Length)
					return sql;
				List<string> args = new List<string>();
				int from = open, depth = 0;
				for (int i = open; i < close; i++)
				{
					if (mask[i] == '(') depth++;
					else if (mask[i] == ')') depth--;
					else if (mask[i] == ',' && depth == 0)
					{
						args.Add(sql.Substring(from, i - from).Trim());
						from = i + 1;
					}
				}
				args.Add(sql.Substring(from, close - from).Trim());
				string unit = args[0].ToLowerInvariant();
				if (args.Count != 3 || unit != "day")
					continue;
				string days = "CAST(julianday(date(" + DateLiteral(args[2]) + ")) - julianday(date(" + DateLiteral(args[1]) + ")) AS INTEGER)";
				sql = sql.Remove(m.Index, close + 1 - m.Index).Insert(m.Index, days);
			}
		}

		/// <summary>
		/// A quoted date written in this process's culture (DateTime.ToString()) as a quoted ISO date,
		/// which SQLite's date functions read; any other argument as it is.
		/// </summary>
		private static string DateLiteral(string arg)
		{
			if (arg.Length < 2 || arg[0] != '\'' || arg[arg.Length - 1] != '\'')
				return arg;
			string text = arg.Substring(1, arg.Length - 2).Replace("''", "'");
			DateTime d;
			if (Regex.IsMatch(text, @"^\d{4}-\d{2}-\d{2}") || !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
				return arg;
			return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
		}

		private static string Aliases(string sql)
		{
			int before = sql.Length;
			while (true)
			{
				string mask = Mask(sql);
				Match m = null;
				foreach (Match x in AliasRe.Matches(mask))
				{
					if (x.Index < before)
						m = x;
				}
				if (m == null)
					return sql;
				before = m.Index;
				Group lit = m.Groups[1];
				string alias = sql.Substring(lit.Index + 1, lit.Length - 2);
				if (!Regex.IsMatch(alias, @"^\w+$"))
					continue;
				int exprStart = m.Index + m.Length;
				int end = End(mask, exprStart, true);
				string expr = sql.Substring(exprStart, end - exprStart).TrimEnd();
				if (expr.Length == 0)
					continue;
				string replacement = expr + " AS " + alias + (end < sql.Length && IsWordChar(sql[end]) ? " " : "");
				sql = sql.Remove(lit.Index, end - lit.Index).Insert(lit.Index, replacement);
			}
		}
	}
}
