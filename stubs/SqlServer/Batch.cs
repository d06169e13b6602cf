// Part of the SQL Server stand-in: splits a T-SQL batch into statements and IF/ELSE blocks and runs
// each statement on SQLite, after the few rewrites this project's T-SQL needs (getdate(), N'..', (max)).
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
    class Batch
    {
        /// <summary>A statement (Sql), a BEGIN..END block (Then) or an IF (Condition, Then, Else).</summary>
        class Node
        {
            public string Sql, Condition;
            public List<Node> Then, Else;
        }

        /// <summary>
        /// Only these words end a statement that has no ';', so DECLARE, SET, EXEC or WHILE are
        /// joined onto the statement before them, where SQL Server would treat each as a statement
        /// of its own.
        /// </summary>
        static readonly string[] StatementWords = { "IF", "BEGIN", "END", "ELSE", "SELECT", "INSERT", "UPDATE", "DELETE", "CREATE" };

        readonly List<string> tokens = new List<string>();
        readonly List<Node> nodes;
        int pos;

        public Batch(string text)
        {
            Tokenize(text);
            nodes = ParseBlock(false);
        }

        /// <summary>Runs the batch; onResult gets each statement and its reader (no columns for INSERT, UPDATE ...).</summary>
        public void Run(SqliteConnection db, IDictionary<string, object> parameters, Action<string, SqliteDataReader> onResult)
        {
            Run(nodes, db, parameters, onResult);
        }

        static void Run(List<Node> list, SqliteConnection db, IDictionary<string, object> parameters, Action<string, SqliteDataReader> onResult)
        {
            foreach (var node in list)
            {
                if (node.Sql != null)
                {
                    using var command = Command(db, node.Sql, parameters);
                    using var reader = command.ExecuteReader();
                    onResult(node.Sql, reader);
                }
                else if (node.Condition == null || IsTrue(db, node.Condition, parameters))
                    Run(node.Then, db, parameters, onResult);
                else if (node.Else != null)
                    Run(node.Else, db, parameters, onResult);
            }
        }

        static bool IsTrue(SqliteConnection db, string condition, IDictionary<string, object> parameters)
        {
            // The condition is evaluated by SQLite, so a condition written with T-SQL-only syntax
            // fails here though SQL Server would run it.
            using var command = Command(db, "SELECT CASE WHEN " + condition + " THEN 1 ELSE 0 END", parameters);
            return (long)command.ExecuteScalar() == 1;
        }

        static SqliteCommand Command(SqliteConnection db, string sql, IDictionary<string, object> parameters)
        {
            // A Guid is kept as upper-case text, as Schema.sql writes the group ids; a bit as 0/1.
            var command = new SqliteCommand(sql, db);
            foreach (var p in parameters)
                command.Parameters.AddWithValue(p.Key, p.Value switch
                {
                    Guid g => g.ToString().ToUpperInvariant(),
                    bool b => b ? 1 : 0,
                    DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                    null => DBNull.Value,
                    _ => p.Value
                });
            return command;
        }

        List<Node> ParseBlock(bool untilEnd)
        {
            var list = new List<Node>();
            while (pos < tokens.Count)
            {
                if (Is(";")) pos++;
                else if (untilEnd && Is("END")) { pos++; break; }
                else list.Add(ParseOne());
            }
            return list;
        }

        Node ParseOne()
        {
            if (Is("BEGIN"))
            {
                pos++;
                return new Node { Then = ParseBlock(true) };
            }
            if (!Is("IF")) return new Node { Sql = ReadStatement() };
            pos++;
            var node = new Node { Condition = ReadStatement() };
            node.Then = new List<Node> { ParseOne() };
            if (Is("ELSE"))
            {
                pos++;
                node.Else = new List<Node> { ParseOne() };
            }
            return node;
        }

        /// <summary>Joins the tokens up to the next statement word or ';' outside parentheses.</summary>
        string ReadStatement()
        {
            var parts = new List<string>();
            int depth = 0;
            do
            {
                if (tokens[pos] == "(") depth++;
                if (tokens[pos] == ")") depth--;
                parts.Add(tokens[pos++]);
            }
            while (pos < tokens.Count && !(depth == 0 && (Is(";") || Array.Exists(StatementWords, Is))));
            return string.Join(" ", parts);
        }

        bool Is(string word)
        {
            return pos < tokens.Count && tokens[pos].Equals(word, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Words, '..' strings (N'..' loses its N), [..] names and single signs; comments are dropped.</summary>
        void Tokenize(string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && At(s, i + 1) == '-')
                {
                    i = s.IndexOf('\n', i);
                    if (i < 0) break;
                    continue;
                }
                if (c == '/' && At(s, i + 1) == '*')
                {
                    i = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    if (i < 0) break;
                    i += 2;
                    continue;
                }
                if ((c == 'N' || c == 'n') && At(s, i + 1) == '\'') start = ++i;
                if (s[i] == '\'')
                {
                    for (i++; i < s.Length; i++)
                        if (s[i] == '\'' && At(s, ++i) != '\'') break;
                }
                else if (c == '[') i = s.IndexOf(']', i) + 1;
                else if (IsWordChar(c)) while (i < s.Length && IsWordChar(s[i])) i++;
                else i++;
                if (i <= start) i = s.Length;
                tokens.Add(s.Substring(start, i - start));
            }
            for (int k = 0; k < tokens.Count; k++)
            {
                if (tokens[k].Equals("getdate", StringComparison.OrdinalIgnoreCase) && At(k + 1) == "(" && At(k + 2) == ")")
                {
                    // getdate() becomes datetime('now', 'localtime'), which is text to whole
                    // seconds, where SQL Server's GETDATE returns a datetime with milliseconds.
                    tokens[k] = "datetime";
                    tokens.Insert(k + 2, "'now', 'localtime'");
                }
                else if (tokens[k] == "(" && At(k + 1).Equals("max", StringComparison.OrdinalIgnoreCase) && At(k + 2) == ")")
                    tokens.RemoveRange(k, 3);
            }
        }

        string At(int k)
        {
            return k < tokens.Count ? tokens[k] : "";
        }

        static char At(string s, int i)
        {
            return i < s.Length ? s[i] : '\0';
        }

        static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$' || c == '.';
        }
    }
}
