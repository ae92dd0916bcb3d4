/*
 * Exposes HTTP POST endpoints under api/MesLineUser that hand each request to a MesLineUserManager
 * and wrap its result in a ResponseResult. Every action builds an ExpandoObject, stores the
 * manager's return value under tbBillList, and returns status 0 with message "OK". An exception
 * thrown inside an action is caught and returned as ResponseResult.ResponseError(e) rather than
 * propagating.
 */
using System;
using System.Dynamic;
using MES.Service.service;
using Microsoft.AspNetCore.Mvc;
using MES.Service.util;
using MES.Service.Modes;

namespace MESApplication.Controllers.QC
{
    [ApiController]
    [Route("api/[controller]")]
    public class MesLineUserController : ControllerBase
    {
        /// <summary>
        /// Created with new per controller instance; ASP.NET Core activates controllers per request
        /// by default, so each request works with its own manager.
        /// </summary>
        private readonly MesLineUserManager manager = new MesLineUserManager();

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic resultObj = new ExpandoObject();
                // Every action uses the same key tbBillList, so clients read the payload from
                // data.tbBillList whichever endpoint they call.
                resultObj.tbBillList = manager.GetList();
                return new ResponseResult { status = 0, message = "OK", data = resultObj };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// id has no [FromBody], so despite the POST it binds from the query string or route, e.g.
        /// api/MesLineUser/GetById?id=5.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic resultObj = new ExpandoObject();
                resultObj.tbBillList = manager.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = resultObj };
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
                dynamic resultObj = new ExpandoObject();
                resultObj.tbBillList = manager.DeleteByIds(ids);
                return new ResponseResult { status = 0, message = "OK", data = resultObj };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// Clients call api/MesLineUser/Insert; the route name, not the method name Add, decides
        /// the URL.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesLineUser data)
        {
            try
            {
                dynamic resultObj = new ExpandoObject();
                resultObj.tbBillList = manager.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = resultObj };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesLineUser data)
        {
            try
            {
                dynamic resultObj = new ExpandoObject();
                // Whatever InsertReturnIdentity returns is placed under tbBillList, unlike Insert
                // above.
                resultObj.tbBillList = manager.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = resultObj };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesLineUser data)
        {
            try
            {
                dynamic resultObj = new ExpandoObject();
                resultObj.tbBillList = manager.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = resultObj };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
    }
}
