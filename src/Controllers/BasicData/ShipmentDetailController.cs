/*
 * Serves shipment detail records through POST actions, each of which calls the matching method on
 * a ShipmentDetailManager field. The result goes into an ExpandoObject as tbBillList, and that
 * object becomes the data of a ResponseResult with status 0 and message OK. A thrown exception
 * skips that path, and the catch returns ResponseResult.ResponseError built from the exception.
 */
using log4net.Core;
using MES.Service;
using MES.Service.db;
using MES.Service.Modes;
using MES.Service.Modes.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Dynamic;

namespace MESApplication.Controllers.BasicData
{
    [Route("api/[controller]")]
    [ApiController]
    public class ShipmentDetailController : ControllerBase
    {

        /// <summary>
        /// Fully qualified because only MES.Service.service.BasicData is not imported; a fresh
        /// manager exists for each controller instance.
        /// </summary>
        private readonly MES.Service.service.BasicData.ShipmentDetailManager m = new MES.Service.service.BasicData.ShipmentDetailManager();

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {              
                dynamic dy = new ExpandoObject();         
                dy.tbBillList = m.GetList();
                return new ResponseResult() { status = 0, message = "OK", data = dy };
            }
            catch (Exception ex) { return ResponseResult.ResponseError(ex); }
        }

        /// <summary>
        /// The id has no binding attribute, so it is taken from the query string, for example
        /// GetById?id=7.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(Int32 id)
        {
            try
            {
                dynamic dy = new ExpandoObject();
                dy.tbBillList = m.GetById(id);

                return new ResponseResult() { status = 0, message = "OK", data = dy };
            }
            catch (Exception ex) { return ResponseResult.ResponseError(ex); }
        }

        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody]object[] ids)
        {
            try
            {
                dynamic dy = new ExpandoObject();
                // The body must be a JSON array, and its elements are passed on as plain objects
                // with no conversion here.
                dy.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult() { status = 0, message = "OK", data = dy };
            }
            catch (Exception ex) { return ResponseResult.ResponseError(ex); }
        }

        /// <summary>
        /// The action method is Add but its route segment is Insert.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody]ShipmentDetail data)
        {
            try
            {
                dynamic dy = new ExpandoObject();
                dy.tbBillList = m.Insert(data);
                return new ResponseResult() { status = 0, message = "OK", data = dy };
            }
            catch (Exception ex) { return ResponseResult.ResponseError(ex); }
        }

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] ShipmentDetail data)
        {
            try
            {
                dynamic dy = new ExpandoObject();
                dy.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult() { status = 0, message = "OK", data = dy };
            }
            catch (Exception ex) { return ResponseResult.ResponseError(ex); }
        }

        /// <summary>
        /// The whole ShipmentDetail from the body is passed to the manager, and the manager's
        /// return value becomes tbBillList.
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] ShipmentDetail data)
        {
            try
            {
                dynamic dy = new ExpandoObject();
                dy.tbBillList = m.Update(data);
                return new ResponseResult() { status = 0, message = "OK", data = dy };
            }
            catch (Exception ex) { return ResponseResult.ResponseError(ex); }
        }
    }
}
