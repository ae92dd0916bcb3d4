/*
 * Staff record from the ERP, matched to MesStaff by StaffCode when saved.
 */
namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 员工
    /// </summary>
    public class ErpStaff
    {
        public string StaffCode { get; set; }
        public string StaffName { get; set; }
        public string DeptCode { get; set; }
    }
}
