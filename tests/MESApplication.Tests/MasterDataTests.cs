/*
 * Checks that master-data endpoints store or update rows by their code and record each call in the
 * message center. It also checks that a partial work-order update keeps untouched fields, and that
 * the demo endpoints return staff by department and an item by Id.
 */
using Newtonsoft.Json.Linq;
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class MasterDataTests
    {
        /// <summary>
        /// Each row names the controller, its single and list save actions, the table name expected
        /// in the log, and the JSON fields for code and name.
        /// </summary>
        [Theory]
        [InlineData("MesSupplier", "Save", "SaveList", "MES_SUPPLIER", "suppCode", "suppName")]
        [InlineData("MesCustomer", "Save", "SaveList", "MES_CUSTOMER", "custCode", "custName")]
        [InlineData("MesDepots", "Save", "SaveList", "MES_DEPOTS", "depotCode", "depotName")]
        [InlineData("MesItems", "Save", "SaveList", "MES_ITEMS", "itemNo", "itemName")]
        [InlineData("MesPosition", "Save", "SaveList", "MES_POSITION", "positionCode", "positionName")]
        [InlineData("MesRohIn", "Save", "SaveList", "MES_ROHIN", "billNo", "itemNo")]
        [InlineData("MesItemType", "Save", "SaveList", "MES_ITEM_TYPE", "typeCode", "typeName")]
        [InlineData("SysDepartment", "Save", "SaveList", "SYS_DEPARTMENT", "deptCode", "deptName")]
        [InlineData("MesStaff", "SaveStaff", "SaveStaffList", "MES_STAFF", "staffCode", "staffName")]
        [InlineData("Womcaa", "Save", "SaveList", "WOMCAA", "caa001", "caa002")]
        public void SaveStoresOrUpdatesByCodeAndLogs(string controller, string save, string saveList, string table, string code, string name)
        {
            var first = NewCode("E");
            // A single save creates the row under a fresh code.
            Assert.True((bool)Bill($"{controller}/{save}", new JObject { [code] = first, [name] = "旧" }));
            // The list save repeats the first code with a new name and adds the code plus B. The
            // first entry is expected to update the existing row, not add a new one.
            Assert.True((bool)Bill($"{controller}/{saveList}", new JArray
            {
                new JObject { [code] = first, [name] = "新" },
                new JObject { [code] = first + "B", [name] = "二" }
            }));

            // StartsWith catches both the first code and the one ending in B.
            var rows = Bill($"{controller}/GetList").Where(r => ((string)r[code]).StartsWith(first)).ToList();
            Assert.Equal(2, rows.Count);
            // The name now reads 新, proving the repeated code was updated and not duplicated.
            Assert.Equal("新", (string)rows.Single(r => (string)r[code] == first)[name]);
            Assert.Equal(first, (string)Bill($"{controller}/GetById?id={rows[0]["id"]}")[code]);
            var logs = Logged(first);
            // One log entry per call: the single save and the list save both carry the first code
            // in their data.
            Assert.Equal(2, logs.Count);
            // Each entry names the table and has result 1.
            Assert.All(logs, m => Assert.Equal((table, 1), ((string)m["tableName"], (int)m["result"])));
        }

        [Fact]
        public void WomdaaTestUpdateWritesOnlyTheFieldsSet()
        {
            // All five fields are set on insert.
            var id = (int)Bill("Womdaa/InsertReturnIdentity", new { daa001 = "WO1", daa002 = "IT1", daa008 = 10, daa015 = "L1", daa020 = "M1" });
            // Only id and daa008 are sent, so the update must change daa008 alone.
            Assert.True((bool)Bill("Womdaa/TestUpdate", new { id, daa008 = 25 }));

            var row = Bill($"Womdaa/GetById?id={id}");
            Assert.Equal(25m, (decimal)row["daa008"]);
            // The fields left out of the update must keep their inserted values.
            Assert.Equal(("WO1", "IT1", "L1", "M1"), ((string)row["daa001"], (string)row["daa002"], (string)row["daa015"], (string)row["daa020"]));
        }

        [Fact]
        public void DemoGetDataListsTheDepartmentsStaffAndGetItemByIdTheItem()
        {
            var dept = NewCode("D");
            Bill("MesStaff/SaveStaffList", new[] { new { staffCode = dept + "1", deptCode = dept }, new { staffCode = dept + "2", deptCode = dept } });
            // Two staff rows in a fresh department give two results, and an unknown department
            // gives none.
            Assert.Equal(2, Bill("Demo/getData", new { deptNo = dept }).Count());
            Assert.Empty(Bill("Demo/getData", new { deptNo = NewCode("none") }));

            var id = (int)Bill("MesItems/InsertReturnIdentity", new { itemNo = dept, itemName = "螺丝" });
            Assert.Equal("螺丝", (string)Bill("Demo/getItemById", new { id })["itemName"]);
        }
    }
}
