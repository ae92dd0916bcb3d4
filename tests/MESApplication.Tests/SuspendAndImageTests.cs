/*
 * Tests two areas. The first is line stops: a stop is created per department line and counts as
 * open until its status is set to 0. The second is image records, stored and read back by record
 * id (fid) and inspection type (qsType).
 */
using Xunit;
using static MESApplication.Tests.Api;

namespace MESApplication.Tests
{
    public class SuspendAndImageTests
    {
        [Fact]
        public void ALineStopIsOpenUntilClosed()
        {
            var dept = NewCode("D");
            Bill("SysDepartment/Save", new { deptCode = dept, deptName = "生产部" });
            // Two lines belong to the new department and one, "X", to another, so getDeptCode must
            // filter by deptCode.
            Sql($"INSERT INTO MES_LINE (LineNo, DeptCode) VALUES ('{dept}L1', '{dept}'), ('{dept}L2', '{dept}'), ('X', 'other')");
            Assert.Contains(Bill("Suspend/getDept"), d => (string)d["deptCode"] == dept);
            Assert.Equal(new[] { dept + "L1", dept + "L2" }, Bill("Suspend/getDeptCode", new { deptCode = dept }).Select(l => (string)l["lineNo"]));

            Assert.True((bool)Bill("Suspend/save", new { entity = new { deptCode = dept, lineNo = dept + "L1", reason = "缺料" } }));
            Assert.True((bool)Bill("Suspend/save", new { entity = new { deptCode = dept, lineNo = dept + "L2", reason = "设备故障" } }));
            var stops = Bill("Suspend/getAllByDeptNo", new { deptCode = dept });
            // Stops come back newest first: the second one saved is listed first.
            Assert.Equal(new[] { "设备故障", "缺料" }, stops.Select(s => (string)s["reason"]));
            Assert.Contains(Bill("Suspend/getOpenDept"), d => (string)d["deptCode"] == dept);
            Assert.Equal(2, Bill("Suspend/getOpenLine", new { deptCode = dept }).Count());

            // Setting status to 0 closes a stop; the open-department and open-line queries then
            // drop it.
            foreach (var stop in stops)
                Assert.True((bool)Bill("Suspend/UpdateById", new { entity = new { id = stop["id"], status = 0 } }));
            Assert.Empty(Bill("Suspend/getOpenLine", new { deptCode = dept }));
            Assert.DoesNotContain(Bill("Suspend/getOpenDept"), d => (string)d["deptCode"] == dept);
            Assert.All(Bill("Suspend/getAllByDeptNo", new { deptCode = dept }), s => Assert.Equal(0, (int)s["status"]));
            // Closed stops stay in getAllByDeptNo with their order unchanged, so index 1 is still
            // the first stop saved.
            Assert.Equal("缺料", (string)Bill("Suspend/getAllByDeptNo", new { deptCode = dept })[1]["reason"]);
        }

        [Fact]
        public void ImagesAreKeptPerRecordAndType()
        {
            // A random fid keeps this run apart from earlier ones. The fid - 1 row with the same
            // type and the SJ row with the same fid check that both keys filter.
            var fid = new Random().Next(100000, int.MaxValue);
            foreach (var (id, type, url) in new[] { (fid, "XJ", "a.jpg"), (fid, "XJ", "b.jpg"), (fid, "SJ", "c.jpg"), (fid - 1, "XJ", "d.jpg") })
                Assert.Equal(1, (int)Bill("Base/saveImage", new { entity = new { fid = id, qsType = type, imageUrl = url } }));

            var images = Bill("Base/getByFid", new { fid, qsType = "XJ" });
            // Only this fid's XJ images come back, in insertion order.
            Assert.Equal(new[] { "a.jpg", "b.jpg" }, images.Select(i => (string)i["imageUrl"]));
            // Removing one image by id leaves its sibling in place.
            Assert.Equal(1, (int)Bill("Base/removeImage", new { id = images[0]["id"] }));
            Assert.Equal(new[] { "b.jpg" }, Bill("Base/getByFid", new { fid, qsType = "XJ" }).Select(i => (string)i["imageUrl"]));
        }
    }
}
