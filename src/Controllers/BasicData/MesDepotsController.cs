/*
 * Exposes POST endpoints for depot records, each forwarding its input to the depot manager held in
 * m and wrapping the return value as tbBillList in a ResponseResult with status 0 and message OK.
 * Save and SaveList also build a message-center entry describing the call and hand it to _manager
 * on both the success and the exception path. The read, delete, insert and update endpoints skip
 * that logging and only turn exceptions into ResponseResult.ResponseError responses.
 */
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MESApplication.Controllers.BasicData
{
    [ApiController]
    [Route("api/[controller]")]
    public class MesDepotsController : ControllerBase
    {
        /// <summary>
        /// Receives the log entries built by Save and SaveList; no other endpoint uses it.
        /// </summary>
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        /// <summary>
        /// Carries out every depot operation; the endpoints add no logic beyond wrapping its
        /// results.
        /// </summary>
        private readonly MesDepotsManager m = new MesDepotsManager();
        /// <summary>
        /// These fixed values are copied into every log entry, with Url built as the base address
        /// plus the action name, such as Save or SaveList.
        /// </summary>
        private readonly string METHOD = "POST";
        private readonly string TableName = "MES_DEPOTS";
        private readonly string URL = "http://localhost:10054/api/MesDepots/";


        [HttpPost("Save")]
        public ResponseResult Save(ErpDepots unit)
        {
            // The entry is filled before the try so the catch block can log the same request data.
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "Save";
            messageCenter.Method = METHOD;
            // The incoming unit is stored as JSON, so the log keeps the raw payload.
            messageCenter.Data = JsonConvert.SerializeObject(unit);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "PL017";
            try
            {
                // The ExpandoObject gives the response body the shape { tbBillList: value }, here
                // the boolean returned by the manager.
                dynamic data = new System.Dynamic.ExpandoObject();
                var result = m.Save(unit);
                data.tbBillList = result;
                // Result starts at 0 and becomes 1 only when the manager returns true, while
                // DealWith is 1 whenever no exception was thrown, so a false result logs Result 0
                // with DealWith 1.
                messageCenter.Result = 0;
                if (result)
                {
                    messageCenter.Result = 1;
                }
                messageCenter.DealWith = 1;
                // An exception thrown by this save is caught below and logged again as a failure.
                _manager.save(messageCenter);
                return new ResponseResult { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                // The failure entry keeps only the exception message in ResultData, and the client
                // gets the response built by ResponseError.
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = ex.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// Works like Save, but the whole list goes into one log entry with a single Result for the
        /// batch.
        /// </summary>
        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpDepots> units)
        {
            MessageCenter messageCenter = new MessageCenter();

            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "SaveList";
            messageCenter.Method = METHOD;
            messageCenter.Data = JsonConvert.SerializeObject(units);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "PL017";
            try
            {
                dynamic data = new System.Dynamic.ExpandoObject();
                var result = m.SaveList(units);
                data.tbBillList = result;
                messageCenter.Result = 0;
                if (result)
                {
                    messageCenter.Result = 1;
                }
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                return new ResponseResult { status = 0, message = "OK", data = data };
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

        /// <summary>
        /// Read endpoints write no log entry.
        /// </summary>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic data = new System.Dynamic.ExpandoObject();
                data.tbBillList = m.GetList();
                return new ResponseResult { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// Without [FromBody], the id is bound from the request rather than parsed from a JSON
        /// body.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic data = new System.Dynamic.ExpandoObject();
                data.tbBillList = m.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// The ids come from a JSON array body as untyped elements and are passed to the manager
        /// unchanged.
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic data = new System.Dynamic.ExpandoObject();
                data.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// The C# method is named Add, but its route is Insert.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesDepots data)
        {
            try
            {
                dynamic rd = new System.Dynamic.ExpandoObject();
                rd.tbBillList = m.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = rd };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesDepots data)
        {
            try
            {
                dynamic rd = new System.Dynamic.ExpandoObject();
                // tbBillList holds whatever InsertReturnIdentity returns, unchanged.
                rd.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = rd };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesDepots data)
        {
            try
            {
                dynamic rd = new System.Dynamic.ExpandoObject();
                // tbBillList holds the manager's Update result unchanged, so callers must read it
                // to tell whether a row changed.
                rd.tbBillList = m.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = rd };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
    }
}
