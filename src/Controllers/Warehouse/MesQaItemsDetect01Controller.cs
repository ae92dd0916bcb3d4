/*
 * Exposes REST endpoints over HTTP POST for reading, inserting, updating and deleting
 * MesQaItemsDetect01 records, each of which hands the call straight to one manager instance. Every
 * action wraps the manager's result in a dynamic object under the property tbBillList and returns
 * it inside a ResponseResult with status 0 and message "OK". Any exception the manager throws is
 * caught in the same action and turned into an error ResponseResult rather than an HTTP error
 * status, so clients must check the status field instead of the response code.
 */
using System;
using System.Dynamic;
using Microsoft.AspNetCore.Mvc;
using MES.Service.service.Warehouse;
using MES.Service.Modes;
using MES.Service.util;
using Newtonsoft.Json;  
namespace MESApplication.Controllers.Warehouse
{
    [Route("api/[controller]")]
    [ApiController]
    public class MesQaItemsDetect01Controller : ControllerBase
    {
        /// <summary>
        /// Created along with the controller; since ASP.NET Core builds a new controller for each
        /// request by default, each request works with its own manager.
        /// </summary>
        private readonly MesQaItemsDetect01Manager manager = new MesQaItemsDetect01Manager();

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                // The ExpandoObject lets the payload carry a named tbBillList property without a
                // dedicated response class, so clients read the same key whatever the manager
                // returns.
                dynamic res=new ExpandoObject();
                res.tbBillList = this.manager.GetList();
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = res
                };
            }catch(Exception ex)
            {
                // ResponseResult.ResponseError builds the failure response from the exception, so
                // no exception leaves this action.
                return ResponseResult.ResponseError(ex);
            }
        }
        [HttpPost("GetById")]
         public ResponseResult GetById(int id)
        {
            try
            {
                dynamic res=new ExpandoObject();
                res.tbBillList = this.manager.GetById(id);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = res
                };
            }catch(Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic res=new ExpandoObject();
                res.tbBillList = this.manager.DeleteByIds(ids);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = res
                };
            }catch(Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesQaItemsDetect01 data)
        {
            try
            {
                dynamic res=new ExpandoObject();
                res.tbBillList = this.manager.Insert(data);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = res
                };
            }catch(Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesQaItemsDetect01 data)
        {
            try
            {
                dynamic res=new ExpandoObject();
                res.tbBillList = this.manager.InsertReturnIdentity(data);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = res
                };
            }catch(Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesQaItemsDetect01 data)
        {
            try
            {
                dynamic res=new ExpandoObject();
                res.tbBillList = this.manager.Update(data);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = res
                };
            }catch(Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
    } 
}
