/*
 * SqlSugar entity for MES_CUSTOMER, upserted from ErpCustomer by CustCode; the database assigns
 * Id.
 */
using SqlSugar;

namespace MES.Service.Modes
{
    /// <summary>
    /// 客户
    /// </summary>
    [SugarTable("MES_CUSTOMER")]
    public class MesCustomer
    {
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        public string CustCode { get; set; }
        public string CustName { get; set; }
    }
}
