/*
 * Provides list, lookup, delete, insert and update endpoints under api/Purdkb, all as POST, that
 * forward directly to a PurdkbManager field and send back its result. Each action follows one
 * pattern: call the manager, place the result under tbBillList in an ExpandoObject, and answer
 * with status 0 and "OK". Any exception is caught and handed to ResponseResult.ResponseError to
 * build the reply instead. Nothing is validated here, so bad input surfaces only through model
 * binding or through exceptions from the manager.
 */
using Microsoft.AspNetCore.Mvc;
using MES.Service.service.QC;
using MES.Service.service.Warehouse;
using MES.Service.util;
using System;
using System.Dynamic;

namespace MESApplication.Controllers.Warehouse
{
    [Route("api/[controller]")]
    [ApiController]
    public class PurdkbController : ControllerBase
    {
        /// <summary>
        /// ASP.NET Core constructs a controller for each request by default, so this manager is
        /// created fresh for each call and holds no state across requests.
        /// </summary>
        PurdkbManager m = new PurdkbManager();

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic res = new ExpandoObject();
                res.tbBillList = m.GetList();
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The id is bound from the query string, for example api/Purdkb/GetById?id=7, since a
        /// simple parameter with no attribute is not read from the body.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic res = new ExpandoObject();
                res.tbBillList = m.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The body is a JSON array of ids, forwarded to the manager as received without any
        /// conversion in this action.
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic res = new ExpandoObject();
                res.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The route is Insert while the method is named Add, so requests go to api/Purdkb/Insert.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MES.Service.Modes.Purdkb data)
        {
            try
            {
                dynamic res = new ExpandoObject();
                res.tbBillList = m.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// Takes the same body shape as Insert but calls InsertReturnIdentity on the manager, and
        /// the value it returns is what the client receives under tbBillList.
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MES.Service.Modes.Purdkb data)
        {
            try
            {
                dynamic res = new ExpandoObject();
                res.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MES.Service.Modes.Purdkb data)
        {
            try
            {
                dynamic res = new ExpandoObject();
                res.tbBillList = m.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
    }
}
