/*
 * Serves department and line lookups plus save and update operations as HTTP POST actions, each
 * creating a fresh SuspendService for the call. Every action has the same shape: read a deptCode
 * or entity from the body, call one service method, put the result under a tbBillList property of
 * a dynamic object, and return it with status 0 and message OK. An exception thrown while reading
 * input or inside the service is turned into an error response by ResponseResult.ResponseError
 * instead of escaping the action. No state is kept between requests, so the actions may be called
 * in any order.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MES.Service.Modes;
using Newtonsoft.Json.Linq;
using MES.Service.util;
using System;
using MES.Service.service.QC;
using SqlSugar;
using MES.Service.Dto.service;

namespace MESApplication.Controllers.QC
{
    /// <summary>
    /// The [controller] token resolves to the class name without its Controller suffix, so the
    /// actions are reached as api/Suspend/getDept, api/Suspend/save and so on.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class SuspendController : ControllerBase
    {

        /// <summary>
        /// 获取部门
        /// </summary>
        /// <returns></returns>
        [HttpPost("getDept")]
        public ResponseResult getDept()
        {
            try
            {
                // Wrapping the list in an ExpandoObject gives the payload the shape { tbBillList:
                // ... }, which every action in this controller shares.
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                var list = new SuspendService().getDept();
                tbBillList.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                // Any failure becomes the shared error response rather than reaching the framework
                // as an exception.
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("getDeptCode")]
        public ResponseResult getDeptCode([FromBody] JObject data)
        {
            try
            {
                // If the body has no deptCode key, the indexer yields null and ToString throws, so
                // the catch below returns an error response instead of calling the service.
                string deptCode = data["deptCode"].ToString();
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                // The department code goes to GetLines, so the action name and the service method
                // name differ; the result is returned unchanged.
                var list = new SuspendService().GetLines(deptCode);
                tbBillList.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("save")]
        public ResponseResult save([FromBody] XJDto dto)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                // Only the entity property of the DTO reaches the service, and whatever save
                // returns is echoed back under tbBillList.
                var list = new SuspendService().save(dto.entity);
                tbBillList.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("getAllByDeptNo")]
        public ResponseResult getAllByDeptNo([FromBody] JObject data)
        {
            try
            {
                // The same deptCode rule as in getDeptCode applies: a missing key ends in the
                // catch block.
                string deptCode = data["deptCode"].ToString();
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                var list = new SuspendService().getAllByDeptNo(deptCode);
                tbBillList.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }


        [HttpPost("getOpenDept")]
        public ResponseResult getOpenDept()
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                // Takes no body, so the response depends only on what the service query returns.
                var list = new SuspendService().getOpenDept();
                tbBillList.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }


        

        [HttpPost("getOpenLine")]
        public ResponseResult getOpenLine([FromBody] JObject data)
        {
            try
            {
                // A missing deptCode key again throws here and is reported through ResponseError.
                string deptCode = data["deptCode"].ToString();
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                var list = new SuspendService().getOpenLine(deptCode);
                tbBillList.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("UpdateById")]
        public ResponseResult UpdateById([FromBody] XJDto dto)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                // As in save, only dto.entity is passed on, and the value UpdateById returns
                // becomes the response data.
                var list = new SuspendService().UpdateById(dto.entity);
                tbBillList.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
    }
}
