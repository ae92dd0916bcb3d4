/*
 * Exposes HTTP POST endpoints for item-type records, and each endpoint returns a ResponseResult
 * whose data object carries the call's outcome under tbBillList. Save and SaveList first build a
 * MessageCenter record holding the table name, endpoint address, method and the request body as
 * JSON. They then fill in that record's outcome fields and persist it through the message manager
 * on both the success and the exception path. The other endpoints only forward to the item-type
 * manager field and turn any exception into ResponseResult.ResponseError, keeping no record. Both
 * manager fields are created once per controller instance by their initializers.
 */
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace MESApplication.Controllers.BasicData
{
    [ApiController]
    [Route("api/[controller]")]
    public class MesItemTypeController : ControllerBase
    {
        /// <summary>
        /// Persists the MessageCenter records built by Save and SaveList, in both their success and
        /// catch paths.
        /// </summary>
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        private readonly MesItemTypeManager m = new MesItemTypeManager();
        private readonly string METHOD = "POST";
        private readonly string TableName = "MES_ITEM_TYPE";
        /// <summary>
        /// Prefix for MessageCenter.Url; the action's nameof is appended, so Save records this
        /// prefix followed by "Save".
        /// </summary>
        private readonly string URL = "http://localhost:10054/api/MesItemType/";

        #region 保存

        /// <summary>
        ///     保存或修改
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        [HttpPost("Save")]
        public ResponseResult Save(ErpItemType unit)
        {
            // Built before the try so that the catch block can fill in and save this same record;
            // Data captures the incoming unit as JSON.
            var messageCenter = new MessageCenter
            {
                TableName = TableName,
                Url = URL + nameof(Save),
                Method = METHOD,
                Data = JsonConvert.SerializeObject(unit),
                Status = 1,
                CreateBy = "U0001"
            };
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                var b = m.Save(unit);
                result.tbBillList = b;
                // Result starts at 0 and becomes 1 only when Save returned true, while DealWith is
                // 1 on this path and 0 in the catch, so a false return gives Result 0 with
                // DealWith 1.
                messageCenter.Result = 0;
                if (b) messageCenter.Result = 1;
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                // Status 0 and "OK" are returned even when Save returned false; that false shows
                // only in tbBillList and in the record's Result.
                return new ResponseResult { status = 0, message = "OK", data = result };
            }
            catch (Exception ex)
            {
                // Both flags are set to 0 and the exception message is kept in ResultData; the
                // record is saved before the error response is built.
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = ex.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(ex);
            }
        }

        #endregion 保存

        #region 批量上传数据

        /// <summary>
        ///     保存或修改
        /// </summary>
        /// <param name="units"></param>
        /// <returns></returns>
        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpItemType> units)
        {
            // Same record flow as Save, except that Data holds the whole list as JSON, so two
            // units give a JSON array of two objects.
            var messageCenter = new MessageCenter
            {
                TableName = TableName,
                Url = URL + nameof(SaveList),
                Method = METHOD,
                Data = JsonConvert.SerializeObject(units),
                Status = 1,
                CreateBy = "U0001"
            };
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                var b = m.SaveList(units);
                result.tbBillList = b;
                messageCenter.Result = 0;
                if (b) messageCenter.Result = 1;
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                return new ResponseResult { status = 0, message = "OK", data = result };
            }
            catch (Exception ex)
            {
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = ex.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(ex);
            }
        }

        #endregion 批量上传数据

        #region 数据服务

        /// <summary>
        ///     获取数据
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic model = new System.Dynamic.ExpandoObject();
                // GetList takes no input, and like every endpoint here it puts its result under
                // tbBillList so callers read one response shape.
                model.tbBillList = m.GetList();
                return new ResponseResult { status = 0, message = "OK", data = model };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        ///     根据id获取数据
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic model = new System.Dynamic.ExpandoObject();
                // With [ApiController] and no [FromBody], the simple int id is bound from the
                // route or query string rather than from the body.
                model.tbBillList = m.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = model };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        ///     根据id删除数据
        /// </summary>
        /// <returns></returns>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic model = new System.Dynamic.ExpandoObject();
                // ids is typed object[], so the array elements reach the delete call without being
                // converted to a numeric type here, and its return value is passed back unchanged.
                model.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult { status = 0, message = "OK", data = model };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        ///     插入数据
        /// </summary>
        /// <returns></returns>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesItemType data)
        {
            try
            {
                dynamic model = new System.Dynamic.ExpandoObject();
                model.tbBillList = m.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = model };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        ///     插入并获取主键
        /// </summary>
        /// <returns></returns>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesItemType data)
        {
            try
            {
                dynamic model = new System.Dynamic.ExpandoObject();
                model.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = model };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        ///     更新数据
        /// </summary>
        /// <returns></returns>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesItemType data)
        {
            try
            {
                dynamic model = new System.Dynamic.ExpandoObject();
                // Update, Insert and InsertReturnIdentity take the MesItemType entity from the
                // body, whereas Save and SaveList take ErpItemType, and none of these three writes
                // a MessageCenter record.
                model.tbBillList = m.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = model };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        #endregion 数据服务
    }
}
