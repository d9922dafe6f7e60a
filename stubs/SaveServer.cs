// Stand-in for the game's save server: the pages CreateAccount, TimeChecker, Login, myrank, rank and
// Ban that the scripts post to. It answers in process (no network) from an in-memory table keyed by
// Input_user, computing each reply from what was stored. An empty reply means "server down" to the
// game, so an unknown user gets a non-empty "no save" reply from TimeChecker.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace SaveServerStandIn
{
    public static class SaveServer
    {
        private sealed class Row
        {
            public string name, info, day;
            public double point;
        }

        private static readonly Dictionary<string, Row> rows = new Dictionary<string, Row>();
        private static readonly HashSet<string> banned = new HashSet<string>();

        public static void AddToBanList(string user) => banned.Add(user);

        /// <summary>While set, every page gives the empty reply of a server that is down.</summary>
        public static bool Down;

        /// <summary>Forgets every save and ban, and is up again (tests start from here).</summary>
        public static void Clear()
        {
            rows.Clear();
            banned.Clear();
            Down = false;
        }

        public static string Post(string url, IReadOnlyDictionary<string, string> form)
        {
            if (Down) return "";
            string user = form.TryGetValue("Input_user", out string u) ? u : "";
            rows.TryGetValue(user, out Row row);
            switch (Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath))
            {
                case "CreateAccount":
                    double.TryParse(form["Input_point"], NumberStyles.Float, CultureInfo.InvariantCulture, out double point);
                    rows[user] = new Row { name = form["Input_pass"], info = form["Input_Info"], day = form["Input_day"], point = point };
                    return "saved " + form["Input_day"];
                case "TimeChecker":
                    return row?.day ?? "저장된 데이터가 없습니다";
                case "Login":
                    return row?.info ?? "";
                case "myrank":
                    return row == null ? "0" : (rows.Values.Count(r => r.point > row.point) + 1).ToString(CultureInfo.InvariantCulture);
                case "rank":
                    return JsonSerializer.Serialize(rows.Values.OrderByDescending(r => r.point).Take(50)
                        .Select(r => new Dictionary<string, object> { ["name"] = r.name, ["point"] = r.point }));
                case "Ban":
                    return banned.Contains(user) ? "1" : "0";
                default:
                    return "";
            }
        }
    }
}
