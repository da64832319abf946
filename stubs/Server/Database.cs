// The calls of the stand-in application server, answered from PostgreSQL (schema.sql).
// Values always travel as parameters; the where-fragments the editor builds are appended as given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;

namespace TemplateServer
{
    public class Database
    {
        private const string DetailColumns = "a.Guid as \"Guid\", a.MenuGuid as \"MenuGuid\", b.Code as \"Code\", a.Name as \"Name\", a.HelpCode as \"HelpCode\", "
            + "a.OrderIndex as \"OrderIndex\", a.IsVisible as \"IsVisible\", b.IsSystem as \"IsSystem\", a.Notes as \"Notes\"";
        private const string FunctionColumns = ", b.ExePath as \"ExePath\", b.ReportGuid as \"ReportGuid\", b.RightModelGuid as \"RightModelGuid\"";
        private static readonly string[] EntryTables = { "MenuTopClass", "MenuSubSystem", "MenuSubFunction" };

        private readonly string connectionString;

        public Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public object Call(string facade, string userGuid, string queryType, object param)
        {
            Hashtable hash = param as Hashtable;
            switch (facade + "." + queryType)
            {
                case "TemplateDatabase.GetTemplateNameData":
                    return Query("MenuTemplate", "select Guid as \"Guid\", Name as \"Name\" from MenuTemplate order by Guid");
                case "TemplateDatabase.GetTreeDepthData":
                    return new Hashtable { { "ds", GetTreeDepthData(hash) } };
                case "TemplateDatabase.UpdateMenuTemplateDetail":
                case "TemplateDatabase.UpdateMenuTemplateDetailForOther":
                    if (hash.ContainsKey("MenuGuid"))
                        Execute("update MenuSubFunction set ExePath=@p1, ReportGuid=@p2 where Guid=@p0", hash["MenuGuid"], hash["ExePath"], hash["ReportGuid"]);
                    return Execute("update MenuTemplateDetail set Name=@p1, HelpCode=@p2, OrderIndex=@p3, IsVisible=@p4, Notes=@p5 where Guid=@p0",
                        hash["Guid"], hash["Name"], hash["HelpCode"], hash["OrderIndex"], hash["IsVisible"], hash["Notes"]) == 1;
                case "TemplateDatabase.InsertMenuTopClass":
                    return InsertEntry(hash, "MenuTopClass", 1, null);
                case "TemplateDatabase.InsertMenuSubSystem":
                    return InsertEntry(hash, "MenuSubSystem", 2, "MenuTopClassGuid");
                case "TemplateDatabase.InsertMenuSubFunction":
                    return InsertEntry(hash, "MenuSubFunction", 3, "MenuSubSystemGuid");
                case "TemplateDatabase.InsertMenuSubFunctionBottom":
                    return InsertEntry(hash, "MenuSubFunction", 4, "ParentGuid");
                case "TemplateDatabase.GetParentCode":
                    return GetParentCode(hash["ParentGuid"].ToString());
                case "TemplateDatabase.GetReportData":
                    return Query("Report", "select Guid as \"GUID\", Code as \"报表编号\", Name as \"报表名称\" from Report order by Code");
                case "TemplateDatabase.JudgeNodeIsSystem":
                    return Scalar("select IsSystem from " + EntryTable(hash["TableName"].ToString()) + " where Guid=@p0", hash["MenuGuid"]) as bool? ?? false;
                case "TemplateDatabase.DeleteTreeNode":
                    return DeleteTreeNode(hash);
                case "TemplateDatabase.MenuTemplateRevovery":
                    Execute("delete from MenuTemplateDetail where MenuTemplateGuid=@p0", hash["MenuTemplateGuid"]);
                    AddEntries(hash["MenuTemplateGuid"].ToString(), "IsSystem");
                    return true;
                case "TemplateDatabase.InsertMenuTemplate":
                    return InsertMenuTemplate(hash["Name"].ToString());
                case "TemplateDatabase.GetOperators":
                    return GetAssignments("Operators", "MenuTemplateRights", "OperatorGuid");
                case "TemplateDatabase.GetOpertorsGroup":
                    return GetAssignments("OperatorGroup", "MenuTemplateRightGroup", "OperatorGroupGuid");
                case "TemplateDatabase.Save":
                    Save((DataSet)hash["ds"]);
                    return true;
                case "TemplateDatabase.GetTemplateIP":
                    return Query("MenuTemplateIP", "select Guid as \"Guid\", MenuTemplateGuid as \"MenuTemplateGuid\", IP as \"IP\" from MenuTemplateIP where MenuTemplateGuid=@p0 order by IP",
                        hash["MenuTemplateGuid"]);
                case "TemplateDatabase.GetLackMenu":
                    return Query("MenuEntry", "select Guid as \"Guid\", Code as \"Code\", Name as \"Name\", MenuLevel as \"MenuLevel\" from MenuEntry "
                        + "where Guid not in (select MenuGuid from MenuTemplateDetail where MenuTemplateGuid=@p0) order by Code", hash["MenuTemplateGuid"]);
                case "TemplateDatabase.ImportMenu":
                    return AddEntries(hash["MenuTemplateGuid"].ToString(), "Guid = any(@p1)", (object)((ArrayList)hash["MenuGuids"]).Cast<string>().ToArray()) > 0;
                case "Popedom.GetRightValue":
                    return Scalar("select IsGranted from OperatorRight where OperatorGuid=@p0 and RightModelGuid=@p1 and RightName=@p2",
                        userGuid, hash["RightModelGuid"], hash["RightName"]) ?? DBNull.Value;
                case "Popedom.GetFuncPopedom":
                    return Query("OperatorRight", "select o.Guid as \"OperatorGuid\", o.Code as \"编号\", o.Name as \"姓名\", r.RightName as \"RightName\", "
                        + "coalesce(p.IsGranted, true) as \"IsGranted\" from Operators o cross join RightModelRight r left join OperatorRight p "
                        + "on p.OperatorGuid=o.Guid and p.RightModelGuid=r.RightModelGuid and p.RightName=r.RightName "
                        + "where r.RightModelGuid=@p0 order by o.Code, r.OrderIndex", hash["RightModelGuid"]);
                case "Popedom.SetFuncPopedom":
                    foreach (string[] item in (ArrayList)hash["Items"])
                        Execute("insert into OperatorRight values (@p0, @p1, @p2, @p3) on conflict (OperatorGuid, RightModelGuid, RightName) do update set IsGranted=@p3",
                            item[0], hash["RightModelGuid"], item[1], hash["IsGranted"]);
                    return true;
                case "DataSelect.ReportSelect":
                    return Query("Report", "select Guid as \"GUID\", Code as \"Code\", Name as \"Name\" from Report where Guid=@p0", param);
            }
            throw new NotSupportedException(facade + "." + queryType);
        }

        private DataSet GetTreeDepthData(Hashtable hash)
        {
            string detail = "select " + DetailColumns + "{0} from MenuTemplateDetail a join {1} b on b.Guid=a.MenuGuid where 1=1 {2} order by a.OrderIndex, b.Code";
            switch ((int)hash["depth"])
            {
                case 0:
                    return Query("MenuTemplateDetail", string.Format(detail, "", "MenuTopClass", " " + hash["sqlWhere"]));
                case 1:
                    string other = hash["OtherWhere"].ToString().Trim().Length == 0 ? "" : " and " + hash["OtherWhere"];
                    return Query("MenuTemplateDetail", string.Format(detail, "", "MenuSubSystem", " and a.MenuTemplateGuid=@p0 and b.MenuTopClassGuid=@p1" + other),
                        hash["cmbTemplateSelectedValue"].ToString(), hash["NodeName"]);
                case 2:
                    return Query("MenuTemplateDetail", string.Format(detail, FunctionColumns, "MenuSubFunction", " and a.MenuTemplateGuid=@p0 and b.ParentGuid=@p1 and a.MenuLevel=3"),
                        hash["cmbTemplateSelectedValue"].ToString(), hash["NodeName"]);
                default:
                    return Query("MenuTemplateDetail", string.Format(detail, FunctionColumns, "MenuSubFunction", " " + hash["sqlWhere"]));
            }
        }

        /// <summary>Adds an entry and its row in the template; a code already taken is refused.</summary>
        private List<object> InsertEntry(Hashtable hash, string table, int level, string parentKey)
        {
            if (Scalar("select Guid from MenuEntry where Code=@p0", hash["Code"]) != null)
                return new List<object> { false, "编号 " + hash["Code"] + " 已经存在，请输入其它编号！", "" };
            string guid = Guid.NewGuid().ToString();
            string parentColumn = table == "MenuSubSystem" ? "MenuTopClassGuid" : "ParentGuid";
            Execute("insert into " + table + " (Guid, Code, Name, HelpCode, OrderIndex, IsVisible, IsSystem, Notes"
                + (parentKey == null ? ")" : ", " + parentColumn + ")") + " values (@p0, @p1, @p2, @p3, @p4, @p5, false, @p6" + (parentKey == null ? ")" : ", @p7)"),
                guid, hash["Code"], hash["Name"], hash["HelpCode"], hash["OrderIndex"], hash["IsVisible"], hash["Notes"], parentKey == null ? null : hash[parentKey]);
            if (level == 4)
                Execute("update MenuSubFunction set ExePath=@p1, ReportGuid=@p2 where Guid=@p0", guid, hash["ExePath"], hash["ReportGuid"]);
            Execute("insert into MenuTemplateDetail (MenuTemplateGuid, MenuGuid, MenuLevel, Name, HelpCode, OrderIndex, IsVisible, Notes) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                hash["MenuTemplateGuid"], guid, level, hash["Name"], hash["HelpCode"], hash["OrderIndex"], hash["IsVisible"], hash["Notes"]);
            return new List<object> { true, "", guid };
        }

        /// <summary>The parent's code and the first free two-digit number after its children.</summary>
        private string GetParentCode(string parentGuid)
        {
            string parentCode = (string)Scalar("select Code from MenuEntry where Guid=@p0", parentGuid);
            long number = (long)Scalar("select count(*) from MenuEntry where ParentGuid=@p0", parentGuid);
            string code;
            do
                code = parentCode + (++number).ToString("00");
            while (Scalar("select Guid from MenuEntry where Code=@p0 or Code=@p1", code, "U" + code) != null);
            return code;
        }

        private bool DeleteTreeNode(Hashtable hash)
        {
            if ((int)hash["Depth"] == 0 && hash["Guid"].ToString().Length == 0)
            {
                foreach (string table in new[] { "MenuTemplateDetail", "MenuTemplateRights", "MenuTemplateRightGroup", "MenuTemplateIP" })
                    Execute("delete from " + table + " where MenuTemplateGuid=@p0", hash["TemplateGuid"]);
                return Execute("delete from MenuTemplate where Guid=@p0", hash["TemplateGuid"]) == 1;
            }
            Execute("with recursive below(Guid) as (select @p1 union select e.Guid from MenuEntry e join below on e.ParentGuid=below.Guid) "
                + "delete from MenuTemplateDetail where MenuTemplateGuid=@p0 and MenuGuid in (select Guid from below)", hash["TemplateGuid"], hash["Guid"]);
            return true;
        }

        private List<object> InsertMenuTemplate(string name)
        {
            if (Scalar("select Guid from MenuTemplate where Name=@p0", name) != null)
                return new List<object> { false, "模板名称 " + name + " 已经存在，请输入其它名称！" };
            string guid = Guid.NewGuid().ToString();
            Execute("insert into MenuTemplate values (@p0, @p1)", guid, name);
            AddEntries(guid, "IsSystem");
            return new List<object> { true, "" };
        }

        /// <summary>One row in the template for each entry that meets the condition (IsSystem: the standard ones).</summary>
        private int AddEntries(string templateGuid, string condition, params object[] values)
        {
            return Execute("insert into MenuTemplateDetail (MenuTemplateGuid, MenuGuid, MenuLevel, Name, HelpCode, OrderIndex, IsVisible, Notes) "
                + "select @p0, Guid, MenuLevel, Name, HelpCode, OrderIndex, IsVisible, Notes from MenuEntry where " + condition,
                new object[] { templateGuid }.Concat(values).ToArray());
        }

        /// <summary>The operators or groups, each with the template it uses now, and the assignments.</summary>
        private DataSet GetAssignments(string table, string rightTable, string key)
        {
            DataSet ds = Query(table, "select o.Guid as \"Guid\", o.Code as \"Code\", o.Name as \"Name\", t.Name as \"MenuTemplate\" from " + table + " o "
                + "left join " + rightTable + " r on r." + key + "=o.Guid left join MenuTemplate t on t.Guid=r.MenuTemplateGuid order by o.Code");
            ds.Merge(Query(rightTable, "select Guid as \"Guid\", MenuTemplateGuid as \"MenuTemplateGuid\", " + key + " as \"" + key + "\", "
                + "IsDefault as \"IsDefault\", IsSystem as \"IsSystem\" from " + rightTable));
            return ds;
        }

        /// <summary>Applies each table's added, changed and deleted rows to the table of that name, keyed by Guid.</summary>
        private void Save(DataSet ds)
        {
            foreach (DataTable table in ds.Tables)
            {
                DataTable changes = table.GetChanges();
                if (changes == null)
                    continue;
                DataTable stored = Query(table.TableName, "select * from " + table.TableName + " where false").Tables[0];
                string[] columns = changes.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => stored.Columns.Contains(c)).ToArray();
                string[] names = columns.Select((c, i) => "@p" + (i + 1)).ToArray();
                foreach (DataRow row in changes.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        Execute("delete from " + table.TableName + " where Guid=@p0", row["Guid", DataRowVersion.Original]);
                        continue;
                    }
                    object[] values = new object[] { row["Guid"] }.Concat(columns.Select(c => row[c])).ToArray();
                    if (row.RowState == DataRowState.Added)
                        Execute("insert into " + table.TableName + " (" + string.Join(", ", columns) + ") values (" + string.Join(", ", names) + ")", values);
                    else
                        Execute("update " + table.TableName + " set " + string.Join(", ", columns.Select((c, i) => c + "=" + names[i])) + " where Guid=@p0", values);
                }
            }
        }

        private static string EntryTable(string name)
        {
            return EntryTables.First(t => t == name);
        }

        private NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] values)
        {
            NpgsqlCommand command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return command;
        }

        private DataSet Query(string tableName, string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                new NpgsqlDataAdapter(Command(connection, sql, values)).Fill(ds, tableName);
                return ds;
            }
        }

        private int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                return Command(connection, sql, values).ExecuteNonQuery();
            }
        }

        private object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                object value = Command(connection, sql, values).ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>Loads schema.sql, which resets the data.</summary>
        public void Reset(string schemaPath)
        {
            Execute(System.IO.File.ReadAllText(schemaPath));
        }
    }
}
