/*
 * Wraps one SQLite connection for Unity code. The constructor opens the database file at the given
 * path and creates a single command object that every query method reuses. Each method overwrites
 * that command's text with SQL built by string concatenation and runs it through ExecuteReader.
 * The insert, delete, update and select helpers log a warning and return null when their required
 * arguments are missing, while RunCommand executes the caller's SQL as given. Dispose closes the
 * connection.
 */
using Mono.Data.Sqlite;
using System;
using UnityEngine;

public class SQLiteHelp : IDisposable
{
    public SqliteConnection connection;
    /// <summary>
    /// Set by Command(), which the constructor reaches through OpenDataBase. Every query method
    /// replaces this command's CommandText before executing, so each call discards the previous
    /// call's SQL.
    /// </summary>
    private SqliteCommand command;

    public SQLiteHelp(string path)
    {
        // Builds a Mono SQLite connection string from the path, e.g. path "data/game.db" gives
        // "URI=file:data/game.db".
        string uri = "URI=file:" + path;
        this.connection = new SqliteConnection(uri);
        this.OpenDataBase();
    }

    public SqliteCommand Command()
    {
        this.command = this.connection.CreateCommand();
        return this.command;
    }

    /// <summary>
    /// The connection is closed before the stored command is cancelled. The command field is set by
    /// the time any caller holds an instance, because the constructor calls OpenDataBase, which
    /// calls Command.
    /// </summary>
    public void Dispose()
    {
        this.connection.Close();
        this.command.Cancel();
    }

    public SqliteDataReader InsertData(string table_name, string[] fieldNames, object[] values)
    {
        // Rejects a null or empty field list, a null or empty table name, or a value array whose
        // length differs from the field list. In any of these cases it logs the arguments and
        // returns null instead of a reader.
        if ((fieldNames == null) || ((fieldNames != null) && (fieldNames.Length == 0)) || (string.IsNullOrEmpty(table_name) || (values == null) || ((values != null) && (values.Length != fieldNames.Length))))
        {
            Debug.LogWarning("InsertData Faild : -------------------");
            Debug.LogWarning(table_name);
            Debug.LogWarning(fieldNames);
            Debug.LogWarning(values);
            Debug.LogWarning("--------------------------------------");
            return null;
        }
        // Values are appended in their ToString form with no quoting, so text values must already
        // carry SQL quotes. Example: table "item", fields {"id","name"}, values {3,"'sword'"}
        // gives insert into item(id,name)values (3,'sword').
        this.command.CommandText = "insert into " + table_name + "(";
        for (int i = 0; i < fieldNames.Length; i++)
        {
            this.command.CommandText = this.command.CommandText + fieldNames[i];
            if (i < (fieldNames.Length - 1))
            {
                this.command.CommandText = this.command.CommandText + ",";
            }
        }
        this.command.CommandText = this.command.CommandText + ")values (";
        for (int j = 0; j < values.Length; j++)
        {
            this.command.CommandText = this.command.CommandText + values[j];
            if (j < (values.Length - 1))
            {
                this.command.CommandText = this.command.CommandText + ",";
            }
        }
        this.command.CommandText = this.command.CommandText + ")";
        return this.command.ExecuteReader();
    }

    public SqliteDataReader DeleteData(string table_name, string[] conditions)
    {
        if (string.IsNullOrEmpty(table_name))
        {
            Debug.LogWarning("DeleteData Faild : table_name is Null");
            return null;
        }
        // With null or empty conditions no where clause is added, so every row in the table is
        // deleted.
        this.command.CommandText = "delete from " + table_name;
        if (conditions != null)
        {
            // Conditions are joined with or, so a row matching any one of them is affected. For
            // example, {"id=1","id=2"} gives delete from t where id=1 or id=2.
            for (int i = 0; i < conditions.Length; i++)
            {
                if (i == 0)
                {
                    this.command.CommandText = this.command.CommandText + " where " + conditions[0];
                }
                else
                {
                    this.command.CommandText = this.command.CommandText + " or " + conditions[i];
                }
            }
        }
        return this.command.ExecuteReader();
    }

    public SqliteDataReader UpdateData(string table_name, string[] values, string[] conditions)
    {
        if ((values == null) || ((values != null) && (values.Length == 0)) || string.IsNullOrEmpty(table_name))
        {
            Debug.LogWarning("UpdateData Faild : -------------------");
            Debug.LogWarning(table_name);
            Debug.LogWarning(values);
            Debug.LogWarning("--------------------------------------");
            return null;
        }
        // Each entry of values is a complete assignment such as "gold=10". The first one opens the
        // set clause and the rest follow after commas.
        this.command.CommandText = "update " + table_name + " set " + values[0];
        for (int i = 1; i < values.Length; i++)
        {
            this.command.CommandText = this.command.CommandText + "," + values[i];
        }
        // Conditions are joined with or, as in DeleteData. With no conditions the update applies
        // to every row.
        if (conditions != null)
        {
            for (int j = 0; j < conditions.Length; j++)
            {
                if (j == 0)
                {
                    this.command.CommandText = this.command.CommandText + " where " + conditions[j];
                }
                else
                {
                    this.command.CommandText = this.command.CommandText + " or " + conditions[j];
                }
            }
        }
        return this.command.ExecuteReader();
    }

    public SqliteDataReader SelectData(string table_name, string[] fields, string[] conditions)
    {
        if ((fields == null) || ((fields != null) && (fields.Length == 0)) || string.IsNullOrEmpty(table_name))
        {
            Debug.LogWarning("SelectData Faild : -------------------");
            Debug.LogWarning(table_name);
            Debug.LogWarning(fields);
            Debug.LogWarning("--------------------------------------");
            return null;
        }
        // Example: fields {"id","name"}, table "hero" and conditions {"lv>5"} give select id,name
        // from hero where lv>5.
        this.command.CommandText = "select " + fields[0];
        for (int i = 1; i < fields.Length; i++)
        {
            this.command.CommandText = this.command.CommandText + "," + fields[i];
        }
        this.command.CommandText = this.command.CommandText + " from " + table_name;
        if (conditions != null)
        {
            for (int j = 0; j < conditions.Length; j++)
            {
                if (j == 0)
                {
                    this.command.CommandText = this.command.CommandText + " where " + conditions[j];
                }
                else
                {
                    this.command.CommandText = this.command.CommandText + " or " + conditions[j];
                }
            }
        }
        return this.command.ExecuteReader();
    }

    public SqliteDataReader SelectFullTableData(string table_name)
    {
        if (string.IsNullOrEmpty(table_name))
        {
            Debug.LogWarning("DeleteData Faild : table_name is Null");
            return null;
        }
        this.command.CommandText = "select * from " + table_name;
        return this.command.ExecuteReader();
    }

    public void OpenDataBase()
    {
        this.connection.Open();
        this.Command();
    }

    public SqliteDataReader RunCommand(string sql)
    {
        this.command.CommandText = sql;
        return this.command.ExecuteReader();
    }
}
