// SQL Server stand-in: replaces SQL Server (which can't be had here) for Entity Framework 6; runs EF6's T-SQL on a SQLite file.
// This file: rewrites the T-SQL that EF6 and the project send into SQLite's dialect (only that much, not T-SQL at large).
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    /// <summary>
    /// Turns T-SQL into SQLite SQL in a fixed order. First it swaps string literals for numbered
    /// placeholders and drops comments. Then it applies the regex rules in array order, turns
    /// CHARINDEX into INSTR, moves TOP to a trailing LIMIT and puts semicolons between statements
    /// that run together. Last, it puts the saved literals back into their placeholders.
    /// </summary>
    public static class TSqlRewriter
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private static readonly KeyValuePair<Regex, string>[] Replacements =
        {
            Rule(@"\[dbo\]\.", ""),
            Rule(@"\bdbo\.", ""),
            Rule(@"^[ \t]*GO[ \t]*\r?$", ";"),
            Rule(@"\bINSERT\s+(?!INTO\b)", "INSERT INTO "),
            Rule(@"\bDELETE\s+(?!FROM\b|CASCADE\b|NO\b|SET\b|RESTRICT\b)", "DELETE FROM "),
            Rule(@"\bscope_identity\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()"),
            Rule(@"@@ROWCOUNT\b", "changes()"),
            Rule(@"\bISNULL\s*\(", "IFNULL("),
            Rule(@"\bLEN\s*\(", "LENGTH("),
            Rule(@"(?:\[int\]|\bint\b)\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+(?:NOT\s+NULL\s+)?PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT"),
            Rule(@"\bOFFSET\s+(\S+?)\s+ROWS?\s+FETCH\s+(?:NEXT|FIRST)\s+(\S+?)\s+ROWS?\s+ONLY\b", "LIMIT $2 OFFSET $1"),
            Rule(@"\bOFFSET\s+(\S+?)\s+ROWS?\b", "LIMIT -1 OFFSET $1"),
        };

        private static readonly Regex Top = new Regex(@"\bTOP\s*(?:\(\s*([^()]+?)\s*\)|(\d+)\b)", Options);
        private static readonly Regex CharIndex = new Regex(@"\bCHARINDEX\s*\(", Options);
        private static readonly Regex Literal = new Regex("\u0001(\\d+)\u0002");
        private static readonly HashSet<string> StatementWords = Words("SELECT INSERT UPDATE DELETE CREATE DROP ALTER");
        private static readonly HashSet<string> ContinuingWords = Words("UNION ALL EXCEPT INTERSECT AS ON THEN ELSE FOR OF AFTER BEFORE");

        public static string Rewrite(string sql)
        {
            if (string.IsNullOrWhiteSpace(sql))
            {
                return sql;
            }
            List<string> literals = new List<string>();
            string text = Mask(sql, literals);
            foreach (KeyValuePair<Regex, string> rule in Replacements)
            {
                text = rule.Key.Replace(text, rule.Value);
            }
            text = SwapCharIndex(text);
            text = MoveTop(text);
            text = SeparateStatements(text);
            return Literal.Replace(text, m => literals[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>Takes out string literals (N'…' becomes '…') and comments, so the rules see only code.</summary>
        private static string Mask(string sql, List<string> literals)
        {
            StringBuilder sb = new StringBuilder(sql.Length);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (c == '\'')
                {
                    int end = i + 1;
                    while (end < sql.Length && (sql[end] != '\'' || (end + 1 < sql.Length && sql[end + 1] == '\'')))
                    {
                        end += sql[end] == '\'' ? 2 : 1;
                    }
                    end = System.Math.Min(end, sql.Length - 1);
                    int n = sb.Length;
                    if (n > 0 && (sb[n - 1] == 'N' || sb[n - 1] == 'n') && (n == 1 || !IsWordChar(sb[n - 2])))
                    {
                        sb.Length = n - 1;
                    }
                    sb.Append('\u0001').Append(literals.Count).Append('\u0002');
                    literals.Add(sql.Substring(i, end - i + 1));
                    i = end + 1;
                }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n')
                    {
                        i++;
                    }
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    sb.Append(' ');
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }

        /// <summary>CHARINDEX(find, text) becomes INSTR(text, find).</summary>
        private static string SwapCharIndex(string text)
        {
            Match m = CharIndex.Match(text);
            while (m.Success)
            {
                int open = m.Index + m.Length;
                int close = EndOfGroup(text, open);
                List<string> args = SplitArgs(text.Substring(open, close - open));
                string replacement = args.Count == 2 ? "INSTR(" + args[1].Trim() + ", " + args[0].Trim() + ")" : null;
                if (replacement == null || close >= text.Length)
                {
                    m = m.NextMatch();
                    continue;
                }
                text = text.Substring(0, m.Index) + replacement + text.Substring(close + 1);
                m = CharIndex.Match(text, m.Index + 6);
            }
            return text;
        }

        /// <summary>TOP (n) becomes LIMIT n at the end of that SELECT (its enclosing parentheses, its statement or the text).</summary>
        private static string MoveTop(string text)
        {
            MatchCollection matches = Top.Matches(text);
            for (int k = matches.Count - 1; k >= 0; k--)
            {
                Match m = matches[k];
                string count = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                int end = EndOfGroup(text, m.Index + m.Length);
                int stop = text.IndexOf(';', m.Index);
                if (stop >= 0 && stop < end && Depth(text, m.Index, stop) == 0)
                {
                    end = stop;
                }
                while (end > m.Index + m.Length && char.IsWhiteSpace(text[end - 1]))
                {
                    end--;
                }
                text = text.Substring(0, end) + " LIMIT " + count + text.Substring(end);
                text = text.Substring(0, m.Index) + text.Substring(m.Index + m.Length);
            }
            return text;
        }

        /// <summary>Puts ';' before a statement that starts a new line (INSERT … then SELECT …, UPDATE … then SELECT …).</summary>
        private static string SeparateStatements(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length + 8);
            int depth = 0;
            int statementStart = 0;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\n' && depth == 0)
                {
                    string word = FirstWord(text, i + 1);
                    if (StatementWords.Contains(word) && NeedsSeparator(sb.ToString(statementStart, sb.Length - statementStart), word))
                    {
                        int last = sb.Length;
                        while (last > 0 && char.IsWhiteSpace(sb[last - 1]))
                        {
                            last--;
                        }
                        sb.Insert(last, ';');
                        statementStart = last + 1;
                    }
                }
                depth += c == '(' ? 1 : c == ')' ? -1 : 0;
                sb.Append(c);
                if (c == ';' && depth == 0)
                {
                    statementStart = sb.Length;
                }
            }
            return sb.ToString();
        }

        private static bool NeedsSeparator(string statement, string nextWord)
        {
            statement = statement.Trim();
            if (statement.Length == 0 || statement.EndsWith(";") || statement.EndsWith(",") || statement.EndsWith("("))
            {
                return false;
            }
            string first = FirstWord(statement, 0);
            Match lastWord = Regex.Match(statement, @"(\w+)\s*$");
            if (first == "WITH" || (lastWord.Success && ContinuingWords.Contains(lastWord.Groups[1].Value.ToUpperInvariant())))
            {
                return false;
            }
            return !(first == "INSERT" && nextWord == "SELECT" && !Regex.IsMatch(statement, @"\bVALUES\b", Options));
        }

        private static int EndOfGroup(string text, int from)
        {
            int depth = 0;
            for (int i = from; i < text.Length; i++)
            {
                depth += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
                if (depth < 0)
                {
                    return i;
                }
            }
            return text.Length;
        }

        private static int Depth(string text, int from, int to)
        {
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                depth += text[i] == '(' ? 1 : text[i] == ')' ? -1 : 0;
            }
            return depth;
        }

        private static List<string> SplitArgs(string args)
        {
            List<string> list = new List<string>();
            int depth = 0;
            int start = 0;
            for (int i = 0; i < args.Length; i++)
            {
                depth += args[i] == '(' ? 1 : args[i] == ')' ? -1 : 0;
                if (args[i] == ',' && depth == 0)
                {
                    list.Add(args.Substring(start, i - start));
                    start = i + 1;
                }
            }
            list.Add(args.Substring(start));
            return list;
        }

        private static string FirstWord(string text, int from)
        {
            while (from < text.Length && char.IsWhiteSpace(text[from]))
            {
                from++;
            }
            int end = from;
            while (end < text.Length && char.IsLetter(text[end]))
            {
                end++;
            }
            return text.Substring(from, end - from).ToUpperInvariant();
        }

        private static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$' || c == '\u0002';

        private static KeyValuePair<Regex, string> Rule(string pattern, string replacement) => new KeyValuePair<Regex, string>(new Regex(pattern, Options | RegexOptions.Multiline), replacement);

        private static HashSet<string> Words(string words) => new HashSet<string>(words.Split(' '));
    }
}
