/*
 * Exposes supplier data through HTTP POST endpoints that delegate to MesSupplierManager. Save and
 * SaveList take ERP-shaped supplier records and write a MessageCenter log entry through
 * MessageCenterManager on every call, both when the manager returns and when it throws. That entry
 * records the table, endpoint URL, method, serialized payload and outcome flags. The remaining
 * endpoints wrap the manager's query, delete, insert and update calls without logging. Every
 * endpoint places its result under a tbBillList property of an ExpandoObject inside a
 * ResponseResult with status 0, and converts any exception with ResponseResult.ResponseError.
 */
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using SqlSugar;

namespace MESApplication.Controllers.BasicData
{
    [ApiController]
    [Route("api/[controller]")]
    public class MesSupplierController : ControllerBase
    {
        /// <summary>
        /// Log writer shared by the two sync endpoints, which each save exactly one MessageCenter
        /// record per call; it is created along with each controller instance.
        /// </summary>
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        /// <summary>
        /// 基础数据=》供应商表
        /// </summary>
        readonly MesSupplierManager _supplierManager = new MesSupplierManager();

        /// <summary>
        /// Stamped on every log record so entries can be grouped by the table they concern.
        /// </summary>
        private readonly string TableName = "MES_SUPPLIER";
        /// <summary>
        /// Base address to which each sync endpoint appends its own route name, so Save logs this
        /// value followed by "Save".
        /// </summary>
        private readonly string URL = "http://localhost:10054/api/MesSupplier/";
        private readonly string METHOD = "POST";

        #region 自定义接口

        #region （同步）需要与ERP进行同步——用于与其他的系统同步

        [HttpPost("Save")]
        public ResponseResult Save(ErpSupplier unit)
        {
            // Built before the try block so the catch block can still save it with the payload
            // already filled in.
            var entity = new MessageCenter();
            entity.TableName = TableName;
            entity.Url = URL + "Save";
            entity.Method = METHOD;
            // Serialized before the manager runs, so the log keeps the request body even when
            // saving throws.
            entity.Data = JsonConvert.SerializeObject(unit);
            entity.Status = 1;
            entity.CreateBy = "U0001";

            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                // The manager reports the outcome as a boolean, which becomes both the response
                // data and the log result.
                var b = _supplierManager.Save(unit);

                tbBillList.tbBillList = b;

                // Result becomes 1 only when the manager returns true, and DealWith stays 1 either
                // way. A false return therefore logs Result 0 with DealWith 1, while an exception
                // logs both as 0.
                entity.Result = 0;
                if (b) entity.Result = 1;
                entity.DealWith = 1;
                // If this save throws, control moves to the catch block, which sets DealWith to 0
                // and saves the same record again.
                this._manager.save(entity);

                // Status is 0 even when the manager returned false, so callers must read
                // tbBillList to learn whether the save succeeded.
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                entity.Result = 0;
                entity.DealWith = 0;
                // Only the exception message is kept in the log, not the stack trace.
                entity.ResultData = ex.Message;
                this._manager.save(entity);
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpSupplier> units)
        {
            var entity = new MessageCenter();
            entity.TableName = TableName;
            entity.Url = URL + "SaveList";
            entity.Method = METHOD;
            // The whole list is serialized into one log record, so a batch of any size produces a
            // single entry rather than one per supplier.
            entity.Data = JsonConvert.SerializeObject(units);
            entity.Status = 1;
            entity.CreateBy = "U0001";

            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                // One boolean covers the whole batch, so the log cannot show which supplier
                // failed.
                var b = _supplierManager.SaveList(units);

                tbBillList.tbBillList = b;

                entity.Result = 0;
                if (b) entity.Result = 1;
                entity.DealWith = 1;
                this._manager.save(entity);

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                entity.Result = 0;
                entity.DealWith = 0;
                entity.ResultData = ex.Message;
                this._manager.save(entity);

                return ResponseResult.ResponseError(ex);
            }
        }

        #endregion

        #endregion

        #region 自动接口

        /// <summary>
        /// 查询单位
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                // The result is wrapped under tbBillList, the same response shape every endpoint
                // here returns.
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                var b = _supplierManager.GetList();

                tbBillList.tbBillList = b;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                // Read and CRUD endpoints write no MessageCenter record, so only their response
                // carries the error.
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 根据主键查询单位
        /// </summary>
        /// <param name="id">查询参数</param>
        /// <returns></returns>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            // The id is a simple type without FromBody, so it is bound from the route or query
            // string rather than the request body.
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                var b = _supplierManager.GetById(id);

                tbBillList.tbBillList = b;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 根据主键批量删除
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                // Keys arrive as an untyped object array from the JSON body, and the manager is
                // left to convert them.
                var b = _supplierManager.DeleteByIds(ids);

                tbBillList.tbBillList = b;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The route name Insert maps to the method Add, so clients call Insert.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesSupplier data)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                var b = _supplierManager.Insert(data);

                tbBillList.tbBillList = b;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesSupplier data)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                // Returns the identity value the manager reports for the new row instead of a
                // success flag.
                var id = _supplierManager.InsertReturnIdentity(data);

                tbBillList.tbBillList = id;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesSupplier data)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                // Whatever the manager returns for the update is passed back unchanged inside
                // tbBillList.
                var b = _supplierManager.Update(data);

                tbBillList.tbBillList = b;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList,
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        #endregion
    }
}
