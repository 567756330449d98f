// Stands in for the Welnetix search engine server: the update tasks (UPDATE INDEXES, STATISTICS,
// ROLLUPS, POWERSEARCH, DELIMITED and INDEX). It is not an engine: a task builds no index; it
// reads each table's data file, counting its rows, and records the count. Tables are done one
// after the other whatever MAX_THREADS asks.
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Welnetix.Stub
{
    static class Updates
    {
        /// <summary>
        /// Runs the task to its end; the caller's statement blocks meanwhile, as with the engine.
        /// Each table's row is Pending, then Running while its rows are counted, then Completed.
        /// </summary>
        public static Result Run(Server server, Connection c, string sql, Match m)
        {
            var env = Files.Load(c);
            var tables = m.Groups[3].Success ? m.Groups[3].Value.Split(',') : null;
            var nodes = m.Groups[2].Success ? m.Groups[2].Value.Split(',') : null;
            var task = new WorkTask { Id = server.NextId(), ConnectionId = c.Id, Type = m.Groups[1].Value.ToUpperInvariant(), Sql = sql, State = "Running", Start = DateTime.Now };
            task.LastActivity = task.Start;
            var work = (from db in env.Databases
                        from t in db.Tables
                        where tables == null || tables.Any(name => Commands.Same(name.Trim('"'), t.Name))
                        where nodes == null || t.Nodes.Any(n => n.Node != null && nodes.Any(name => Commands.Same(name.Trim('"'), n.Node.Name)))
                        select new { Table = t, Detail = new TaskDetail { Object = env.Databases.Length == 1 ? t.Name : db.Name + "." + t.Name } }).ToList();
            task.Details.AddRange(work.Select(w => w.Detail));
            lock (server.Sync)
                server.Tasks.Add(task);
            try
            {
                foreach (var w in work)
                {
                    var detail = w.Detail;
                    detail.Start = DateTime.Now;
                    detail.State = "Running";
                    foreach (var row in DataFile.Rows(w.Table, c))
                    {
                        detail.Rows++;
                        task.LastActivity = DateTime.Now;
                    }
                    detail.Elapsed = (DateTime.Now - detail.Start).TotalSeconds;
                    detail.State = "Completed";
                    lock (server.Sync)
                    {
                        if (!server.Statistics.ContainsKey(c.File))
                            server.Statistics[c.File] = new System.Collections.Generic.Dictionary<string, TaskDetail>();
                        server.Statistics[c.File][detail.Object] = detail;
                    }
                }
                task.State = "Completed";
                return new Result("$ROWS", "I");
            }
            catch (Exception ex)
            {
                task.State = c.Cancelled ? "Cancelled" : "Failed";
                var command = ex as Library.LanridorCommandException;
                task.Error = command != null ? command.Code : -1;
                foreach (var detail in task.Details.Where(d => d.State != "Completed"))
                    detail.State = task.State;
                throw;
            }
            finally
            {
                task.LastActivity = DateTime.Now;
                task.Elapsed = (task.LastActivity - task.Start).TotalSeconds;
                lock (server.Sync)
                {
                    server.Tasks.Remove(task);
                    server.PastTasks.Add(task);
                }
            }
        }
    }
}
