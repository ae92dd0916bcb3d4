/*
 * ASP.NET Core API controller for item records, with every endpoint answering HTTP POST under the
 * controller's route. Save and SaveList take ERP item payloads and pass them to MesItemsManager.
 * Each of those calls is also logged as a MessageCenter row through MessageCenterManager, on
 * success and on exception. The remaining endpoints forward straight to MesItemsManager without
 * logging. Each successful response puts the manager's return value under a dynamic tbBillList
 * property inside a ResponseResult whose status is 0, and each exception is turned into
 * ResponseResult.ResponseError.
 */
using System.Dynamic;
using Microsoft.AspNetCore.Mvc;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.util;
using Newtonsoft.Json;
using MES.Service.Dto.webApi;
using MES.Service.service.BasicData;

namespace MESApplication.Controllers.BasicData
{

    [ApiController]
    [Route("api/[controller]")]
    public class MesItemsController : ControllerBase
    {

        /// <summary>
        /// Writes the MessageCenter log rows. Only Save and SaveList use it.
        /// </summary>
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        private readonly MesItemsManager m = new MesItemsManager();

        private readonly string TableName = "MES_ITEMS";
        /// <summary>
        /// Combined with the action name in Save and SaveList, so the log row records the same path
        /// segment as the route attribute, for example "Save" or "SaveList".
        /// </summary>
        private readonly string URL = "http://localhost:10054/api/MesItems/";
        private readonly string METHOD = "POST";

        [HttpPost("Save")]
        public ResponseResult Save(ErpItems unit)
        {
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "Save";
            messageCenter.Method = METHOD;
            // The request is serialized before the try block, so the log row keeps the payload
            // even when the manager call throws.
            messageCenter.Data = JsonConvert.SerializeObject(unit);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "EMP001"; ;//登录员工号
            try
            {
                // Wrapping the result in an ExpandoObject makes the JSON data field an object with
                // a single tbBillList member rather than the bare value.
                dynamic tbBillList = new ExpandoObject();
                var result = m.Save(unit);
                tbBillList.tbBillList = result;
                messageCenter.Result = 0;
                // Result is 1 only when the manager reports true. A false result still gives
                // DealWith 1, which separates "handled but not saved" (1/0) from an exception
                // (DealWith 0, Result 0).
                if (result) messageCenter.Result = 1;
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception ex)
            {
                // On failure the exception message goes into ResultData, so the log row shows why
                // the call failed before the error response is returned.
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = ex.Message;   
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// Same logging flow as Save, but the whole list is serialized into one log row and passed
        /// to the manager in a single SaveList call.
        /// </summary>
        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpItems> units)
        {
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "SaveList";
            messageCenter.Method = METHOD;
            messageCenter.Data = JsonConvert.SerializeObject(units);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "EMP001"; ;//登录员工号
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // The list is logged as one entry, so one bool covers all items: Result becomes 1
                // only if the manager returns true for the batch.
                var result = m.SaveList(units);
                tbBillList.tbBillList = result;
                messageCenter.Result = 0;
                if (result) messageCenter.Result = 1;
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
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

        #region 动态组件增删改查

        /// <summary>
        /// Takes no input and returns whatever MesItemsManager.GetList yields, wrapped in
        /// tbBillList.
        /// </summary>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = m.GetList();
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// id has no [FromBody], so under [ApiController] binding this simple int is read from the
        /// query string, not the request body.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = m.GetById(id);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }


        /// <summary>
        /// The ids arrive as a JSON array in the body and are passed untyped as object[] to the
        /// manager, which receives them unchanged.
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The route segment is "Insert" although the C# method is named Add. Clients must call the
        /// route name.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesItems data)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = m.Insert(data);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// Identical to Insert except that it calls the manager's InsertReturnIdentity. Whatever
        /// that returns is sent back as tbBillList.
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesItems data)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The whole MesItems body is handed to the manager's Update, and its return value is
        /// passed through unchanged.
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesItems data)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = m.Update(data);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        #endregion 动态组件增删改查
    }
}
