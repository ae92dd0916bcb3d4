/*
 * Exposes POST endpoints under api/Womcaa that forward their input to m and wrap what it returns.
 * Save and SaveList also build a MessageCenter record with the table name, the called URL, the
 * HTTP method and the JSON payload. They pass that record to _manager.save whether the call
 * succeeds or throws. Every endpoint puts its result under a tbBillList property of an
 * ExpandoObject and replies with status 0 and "OK". Any exception instead returns
 * ResponseResult.ResponseError.
 */
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace MESApplication.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class WomcaaController : ControllerBase
    {
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        private readonly WomcaaManager m = new WomcaaManager();   //数据持久化模块，如果没有其他需求，仅供CURD生成用
        private readonly string TableName = "WOMCAA";
        /// <summary>
        /// Used only as a prefix for the logged Url, with the action name appended, so Save logs
        /// this value followed by "Save".
        /// </summary>
        private readonly string URL = "http://localhost:10054/api/Womcaa/";
        private readonly string METHOD = "POST";

        #region   自定义方法

        [HttpPost("Save")]
        public ResponseResult Save(ErpWOM wom)
        {
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "Save";
            messageCenter.Method = METHOD;
            // The payload is serialized before the try block, so the record still holds the
            // request data when processing throws.
            messageCenter.Data = JsonConvert.SerializeObject(wom);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "USR001";

            try
            {
                dynamic tem = new ExpandoObject();
                var result = m.Save(wom);
                tem.tbBillList = result;
                // Result starts at 0 and becomes 1 only when m.Save returns true. If it returns
                // false, the record is saved with Result 0 and DealWith 1, and the caller still
                // gets status 0 and "OK".
                messageCenter.Result = 0;
                if (result) messageCenter.Result = 1;
                messageCenter.DealWith = 1;
                // This call is inside the try block, so if it throws, the catch block runs and
                // calls _manager.save a second time, with DealWith 0 and the exception message.
                _manager.save(messageCenter);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                // Only the exception message is kept; the stack trace and inner exceptions are not
                // stored in the record.
                messageCenter.ResultData = e.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpWOM> units)
        {
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "SaveList";
            messageCenter.Method = METHOD;
            // The whole list is serialized into a single record, so one SaveList call with three
            // items produces one log entry, not three.
            messageCenter.Data = JsonConvert.SerializeObject(units);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "USR001";

            try
            {
                dynamic tem = new ExpandoObject();
                var result = m.SaveList(units);
                // The response data is the boolean returned by m.SaveList, not the saved items, so
                // a client sees tbBillList true or false.
                tem.tbBillList = result;
                messageCenter.Result = 0;
                if (result) messageCenter.Result = 1;
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = e.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(e);
            }
        }




        #endregion


        #region  内置基础方法

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic tem = new ExpandoObject();
                // Unlike Save and SaveList, the read and write endpoints below build no
                // MessageCenter record.
                tem.tbBillList = m.GetList();
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }



        /// <summary>
        /// id has no binding attribute and the route has no placeholder, so ApiController inference
        /// reads it from the query string, as in GetById?id=5.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(Int32 id)
        {
            try
            {
                dynamic tem = new ExpandoObject();
                tem.tbBillList = m.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }


        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] Object[] ids)
        {
            try
            {
                dynamic tem = new ExpandoObject();
                tem.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// The C# method is named Add, but clients reach it through the Insert route.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] Womcaa  data)
        {
            try
            {
                dynamic tem = new ExpandoObject();
                tem.tbBillList = m.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] Womcaa  data)
        {
            try
            {
                dynamic tem = new ExpandoObject();
                tem.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] Womcaa data)
        {
            try
            {
                dynamic tem = new ExpandoObject();
                tem.tbBillList = m.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }



        #endregion
    }
}
