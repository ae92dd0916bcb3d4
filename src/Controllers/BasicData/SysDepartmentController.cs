/*
 * Serves department data in two ways: CRUD wrappers that call the manager and wrap its result
 * exactly like the shipment notice controller, and the Save and SaveList endpoints for ERP
 * department payloads, which also write an audit entry to the message center. For those two
 * actions, a MessageCenter entry is filled in before any work is done, with the table name, the
 * composed endpoint URL, the method and the input serialized to JSON. The outcome is then recorded
 * on the entry and saved on both the success and the failure path. The CRUD actions write no log
 * entries.
 */
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MESApplication.Controllers.BasicData
{
    [ApiController]
    [Route("api/[controller]")]
    public class SysDepartmentController : ControllerBase
    {

        /// <summary>
        /// One manager per controller instance, shared by every action in it.
        /// </summary>
        SysDepartmentManager m = new SysDepartmentManager(); // 将所有方法都使用同一个类
        /// <summary>
        /// Writes the audit entries built by Save and SaveList; no other action uses it.
        /// </summary>
        MessageCenterManager _manager = new MessageCenterManager();


        /// <summary>
        /// The action name is appended to this to form the Url stored in each log entry; nothing in
        /// this class sends a request to it.
        /// </summary>
        string URL = "http://localhost:10054/api/SysDepartment/";
        /// <summary>
        /// Stored as the Method of each log entry.
        /// </summary>
        readonly string METHOD = "POST";

        /// <summary>
        /// Stored as the TableName of each log entry, identifying which table the logged call
        /// concerns.
        /// </summary>
        readonly string TableName = "SYS_DEPARTMENT";

        /// <summary>
        /// unit is a complex type with no binding attribute, so [ApiController] binds it from the
        /// JSON request body.
        /// </summary>
        [HttpPost("Save")]
        public ResponseResult Save(ErpDepartment unit)
        {
            // The entry is built before the try block so that both branches can complete and save
            // the same object; Status and CreateBy are fixed values for every entry.
            MessageCenter mc = new MessageCenter 
            {
                TableName = TableName,
                Url = URL + "Save",
                Method = METHOD,
                Data = JsonConvert.SerializeObject(unit),
                Status = 1,
                CreateBy = "PL017"
            };
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // The manager reports success as a bool, and that bool is also what the client
                // receives.
                bool success = m.Save(unit);
                obj.tbBillList = success;
                mc.Result = 0;
                // Result records the outcome: true gives 1 and false gives 0. DealWith is still
                // set to 1, so it marks that no exception occurred, not that the save succeeded.
                if (success) mc.Result = 1;
                mc.DealWith = 1;
                // If this log write throws, control falls into the catch block, which overwrites
                // the entry with Result 0 and the exception message and saves it a second time.
                _manager.save(mc);
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                // On failure both flags are 0 and ResultData keeps the exception text. A throw
                // from this second save is not caught in this method.
                mc.Result = 0;
                mc.DealWith = 0;
                mc.ResultData = exc.Message;
                _manager.save(mc);
                return ResponseResult.ResponseError(exc);
            }
        }

        /// <summary>
        /// The whole list is logged as a single entry, and a single bool from the manager stands
        /// for the entire batch.
        /// </summary>
        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpDepartment> units)
        {
            MessageCenter mc = new MessageCenter
            {
                TableName = TableName,
                Url = URL + "SaveList",
                Method = METHOD,
                Data = JsonConvert.SerializeObject(units),
                Status = 1,
                CreateBy = "PL017"
            };
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // A false result covers the batch as a whole and does not say which department
                // failed.
                bool success = m.SaveList(units);
                obj.tbBillList = success;
                mc.Result = 0;
                if (success) mc.Result = 1;
                mc.DealWith = 1;
                _manager.save(mc);
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                mc.Result = 0;
                mc.DealWith = 0;
                mc.ResultData = exc.Message;
                _manager.save(mc);
                return ResponseResult.ResponseError(exc);
            }
        }


        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                obj.tbBillList = m.GetList();
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                return ResponseResult.ResponseError(exc);
            }
        }

        /// <summary>
        /// 根据ID
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // id is read from the query string, as with other simple-type parameters here.
                obj.tbBillList = m.GetById(id);
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                return ResponseResult.ResponseError(exc);
            }
        }

        /// <summary>
        /// 根据Ids删除记录
        /// </summary>
        /// <returns></returns>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // The ids are forwarded to the manager untyped, exactly as they arrive in the
                // body.
                obj.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                return ResponseResult.ResponseError(exc);
            }
        }

        /// <summary> 
        /// 插入记录
        /// </summary>
        /// <returns></returns>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] SysDepartment data)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // This action is exposed at the Insert route despite its method name.
                obj.tbBillList = m.Insert(data);
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                return ResponseResult.ResponseError(exc);
            }
        }

        /// <summary>
        /// 插入记录并返回ID
        /// </summary>
        /// <returns></returns>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] SysDepartment data)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                obj.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                return ResponseResult.ResponseError(exc);
            }
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <returns></returns>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] SysDepartment data)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                obj.tbBillList = m.Update(data);
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                return ResponseResult.ResponseError(exc);
            }
        }
    }
}
