/*
 * Writes two rows to a new SQLite file through SQLiteHelp and reads them back in insertion order.
 */
using System.IO;
using Xunit;

public class SqliteTests
{
    [Fact]
    public void SQLiteHelpWritesAndReadsRows()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var db = new SQLiteHelp(Path.Combine(dir, "t.db"));
        db.RunCommand("create table t(id int, name text)");
        // The name values carry their own single quotes, yet they read back as a and b.
        db.InsertData("t", new[] { "id", "name" }, new object[] { 1, "'a'" });
        db.InsertData("t", new[] { "id", "name" }, new object[] { 2, "'b'" });
        var r = db.SelectFullTableData("t");
        var names = new System.Collections.Generic.List<string>();
        while (r.Read()) names.Add(r["id"] + ":" + r["name"]);
        db.Dispose();
        Assert.Equal(new[] { "1:a", "2:b" }, names);
    }
}
