namespace MES.Service.Dto.webApi
{
    /// <summary>
    /// ERP 部门
    /// </summary>
    public class ErpDepartment
    {
        public string DeptCode { get; set; }
        public string DeptName { get; set; }
    }
}
