/*
 * Exposes POST endpoints under api/MessageCenter for MessageCenter records: query by parent id, by
 * id or all, failed-push paging, insert, update, reset and delete. Each endpoint forwards its
 * input to the controller's MessageCenterManager and returns the manager's result under tbBillList
 * with status 0. Exceptions from any manager call are caught and returned through
 * ResponseResult.ResponseError instead of leaving the action. Record and id-array inputs arrive as
 * JSON bodies, while the integer parameters are bound from the request by ASP.NET Core.
 */
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using SqlSugar;
using System;
using System.Dynamic;

namespace MESApplication.Controllers.Base
{
    [ApiController]
    [Route("api/[controller]")]
    public class MessageCenterController : ControllerBase
    {
        /// <summary>
        /// Built as a field initializer, so each controller instance gets its own manager. ASP.NET
        /// Core creates controller instances per request by default.
        /// </summary>
        private readonly MessageCenterManager m = new MessageCenterManager();

        [HttpPost("ResetUpdate")]
        public ResponseResult ResetUpdate([FromBody] MessageCenter data)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = m.ResetUpdate(data);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("GetByPid")]
        public ResponseResult GetByPid( int pid)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                // The lambda is passed as a filter to the manager's GetList overload, selecting
                // entries whose Pid equals the requested value.
                viewsLog.tbBillList = m.GetList(it=>it.Pid==pid);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("getPushFailed")]
        public ResponseResult getPushFailed(MessageCenter query)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = m.getPushFailedPage(query);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = m.GetList();
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = m.GetById(id);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }


        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MessageCenter data)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = m.save(data);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MessageCenter data)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                // Whatever the manager's InsertReturnIdentity returns is sent back under
                // tbBillList.
                viewsLog.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MessageCenter data)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                // The manager's Update result is returned as is under tbBillList.
                viewsLog.tbBillList = m.Update(data);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
    }
}
