/*
 * Exposes sales order detail records over HTTP by passing each POST action to a
 * SalesOrderDetailManager and wrapping its result. Every action builds an ExpandoObject, stores
 * the manager's return value under tbBillList and returns a ResponseResult with status 0 and
 * message "OK". Any exception thrown along the way goes to ResponseResult.ResponseError instead.
 */
using System;
using System.Dynamic;
using MES.Service.Modes;
using MES.Service.service.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using SqlSugar;

namespace MESApplication.Controllers.BasicData
{
    /// <summary>
    /// The [controller] token resolves to SalesOrderDetail, so the actions are reached at paths
    /// such as api/SalesOrderDetail/GetList.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class SalesOrderDetailController : ControllerBase
    {
        /// <summary>
        /// ASP.NET Core creates a new controller for each request, so each request also gets its
        /// own manager built here.
        /// </summary>
        private readonly SalesOrderDetailManager manager = new SalesOrderDetailManager();


        /// <summary>
        /// Reads are mapped to POST as well, so clients must POST even to fetch data.
        /// </summary>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic data = new ExpandoObject();
                data.tbBillList = manager.GetList();
                return new ResponseResult() { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The id has no binding attribute, so [ApiController] binds it from the query string or
        /// route, as in GetById?id=5, rather than from the body.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic data = new ExpandoObject();
                data.tbBillList = manager.GetById(id);
                return new ResponseResult() { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The body must be a JSON array of keys, which reach the manager as plain objects.
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] Object[] ids)
        {
            try
            {
                dynamic data = new ExpandoObject();
                data.tbBillList = manager.DeleteByIds(ids);
                return new ResponseResult() { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The method is named Add, but clients call it through the Insert route.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] SalesOrderDetail data)
        {
            try
            {
                dynamic rdata = new ExpandoObject();
                rdata.tbBillList = manager.Insert(data);
                return new ResponseResult() { status = 0, message = "OK", data = rdata };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// Whatever the manager returns still goes under tbBillList, the same key the list result
        /// uses.
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] SalesOrderDetail data)
        {
            try
            {
                dynamic rdata = new ExpandoObject();
                rdata.tbBillList = manager.InsertReturnIdentity(data);
                return new ResponseResult() { status = 0, message = "OK", data = rdata };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] SalesOrderDetail data)
        {
            try
            {
                dynamic rdata = new ExpandoObject();
                rdata.tbBillList = manager.Update(data);
                return new ResponseResult() { status = 0, message = "OK", data = rdata };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
      

    }
}
