/*
 * Handles login, password change and menu lookup under api/Login by taking credentials or a user
 * name from the request and delegating to a new LoginService on each call. Lookup results are
 * placed under a tbBillList member of a dynamic object inside a ResponseResult. Any thrown
 * exception, such as a missing JSON field, is converted by ResponseResult.ResponseError.
 */
using MES.Service.Dto.@base;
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
    public class LoginController : ControllerBase
    {
      
        /// <summary>
        /// 用户登入
        /// </summary>
        [HttpPost("login")]
        public ResponseResult login([FromBody] LoginModel model)
        {
            try
            {
                dynamic viewsLog = new ExpandoObject();
                // The body is bound to LoginModel, and only its userID and userPass are forwarded.
                viewsLog.tbBillList = new LoginService().login(model.userID,model.userPass);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("resetPassword")]
        public ResponseResult resetPassword([FromBody] JObject data)
        {
            try
            {
                string user = data["name"].ToString();
                string oldPwd= data["pwd"].ToString();
                string newPwd = data["newPwd"].ToString();
                dynamic viewsLog = new ExpandoObject();
               // resetPassword takes the new password first, then the user name, then the old
               // password, which is not the order the fields are read above.
               int i= new LoginService().resetPassword(newPwd,user,oldPwd);
                // A returned count above zero, for example 1, yields status 0. Zero or a negative
                // count yields status 1. In both cases data is an empty object.
                if (i>0)
                {
                    return new ResponseResult() { status = 0, message = "修改成功", data = viewsLog };
                }
                else
                {
                    return new ResponseResult() { status = 1, message = "修改失败", data = viewsLog };
                }
             
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
        [HttpPost("getUserMenu")]
        public ResponseResult getUserMenu([FromBody] JObject data)
        {
            try
            {
                string name = data["name"].ToString();
                dynamic viewsLog = new ExpandoObject();
                viewsLog.tbBillList = new LoginService().getUserMenu(name);
                return new ResponseResult() { status = 0, message = "OK", data = viewsLog };
            }
            catch (Exception e)
            {

                return ResponseResult.ResponseError(e);
            }
        }
    }
}
