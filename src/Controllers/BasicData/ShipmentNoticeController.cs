/*
 * Exposes shipment notice records through POST endpoints that each hand the work to one manager
 * object held in a field. Every action has the same shape: it calls the manager, places the return
 * value on an ExpandoObject under the property tbBillList, and wraps that in a ResponseResult with
 * status 0 and message "OK". Any exception from the manager is caught and turned into a
 * ResponseResult by ResponseResult.ResponseError. Clients therefore always read one envelope
 * shape, whatever the outcome.
 */
using MES.Service.Modes;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using MES.Service.service.BasicData;

namespace MESApplication.Controllers.BasicData
{
    [ApiController]
    [Route("api/[controller]")]
    public class ShipmentNoticeController : ControllerBase
    {
        /// <summary>
        /// The field initializer runs once per controller instance, so all actions handled by that
        /// instance share this manager; it is created here rather than injected.
        /// </summary>
        private ShipmentNoticeManager m = new ShipmentNoticeManager(); // 将所有方法都使用同一个类

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                // The dynamic object lets every endpoint expose its result under the same
                // tbBillList name, whatever type the manager call returns.
                dynamic obj = new System.Dynamic.ExpandoObject();
                obj.tbBillList = m.GetList();
                return new ResponseResult() { status = 0, message = "OK", data = obj };
            }
            catch (System.Exception exc)
            {
                // The exception is converted and returned as the response body instead of
                // propagating to the framework.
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
                // id is a simple-type parameter with no binding attribute, so under
                // [ApiController] it is read from the query string even though the action is POST.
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
                // The ids arrive as an untyped JSON array, so each element may be a number or a
                // string; they go to the manager without conversion.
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
        public ResponseResult Add([FromBody] ShipmentNotice data)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // The route segment is Insert while the method is named Add, so clients call
                // .../Insert.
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
        public ResponseResult InsertReturnIdentity([FromBody] ShipmentNotice data)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // Whatever the manager reports as the new identity is returned under tbBillList,
                // like the other actions.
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
        public ResponseResult Update([FromBody] ShipmentNotice data)
        {
            try
            {
                dynamic obj = new System.Dynamic.ExpandoObject();
                // The manager's update result is passed through unchanged.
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
