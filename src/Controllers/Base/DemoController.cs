/*
 * Exposes three POST endpoints under api/Demo that read fields from a raw JSON body. One adds two
 * integers; the other two pass a key to a new DemoService and return what it gives back inside a
 * ResponseResult with status 0. Any exception, including one from a missing field, is caught and
 * turned into a response by ResponseResult.ResponseError.
 */
using MES.Service.service;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using System;
using System.Dynamic;

namespace MESApplication.Controllers.Base
{
    [Route("api/[controller]")]
    [ApiController]
    public class DemoController : ControllerBase
    {
        [HttpPost("sum")]
        public ResponseResult sum([FromBody] JObject data)
        {
            try
            {
                // Each token is turned to text before conversion, so {"x":"3","y":4} yields 3 and
                // 4 and a sum of 7. A missing key makes ToString throw on null, and a non-numeric
                // or out-of-range value makes Convert.ToInt32 throw; both end in the catch.
                int x = Convert.ToInt32(data["x"].ToString());
                int y = Convert.ToInt32(data["y"].ToString());
                int sum = x + y;

                return new ResponseResult() { status = 0, message = "OK", data = sum };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("getData")]
        public ResponseResult getData([FromBody] JObject data)
        {
            try
            {
                string deptNo = data["deptNo"].ToString();
                dynamic viewsLog = new ExpandoObject();
                
                // The service result is nested under tbBillList, so callers read it as
                // data.tbBillList.
                viewsLog.tbBillList = new DemoService().getAll(deptNo);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("getItemById")]
        public ResponseResult getItemById([FromBody] JObject data)
        {
            try
            {
                string id = data["id"].ToString();
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = new DemoService().getItemById(id);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
       
    }
}
