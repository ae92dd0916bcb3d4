/*
 * Exposes the arrival records over HTTP POST and hands each request straight to a
 * MesInvItemArnManager that the controller owns. Every action follows the same shape: call one
 * manager method, put its return value in a dynamic object under the key tbBillList, and wrap that
 * in a ResponseResult with status 0 and message "OK". Any exception thrown by the manager is
 * caught and converted by ResponseResult.ResponseError, so errors reach the client as a
 * ResponseResult rather than as an unhandled exception. No state is shared between actions except
 * the manager instance.
 */
using Microsoft.AspNetCore.Mvc;
using MES.Service.Dto.service;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.Warehouse;
using MES.Service.util;
using SqlSugar;

namespace MESApplication.Controllers.Warehouse
{
    /// <summary>
    /// The [controller] token resolves to the class name without the "Controller" suffix, so URLs
    /// take the form api/MesInvItemArn/GetPageList. With [ApiController], complex parameters such
    /// as WarehouseQuery bind from the JSON body even without [FromBody].
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class MesInvItemArnController : ControllerBase
    {
        /// <summary>
        /// Created with the controller instance, so every action on one instance goes through this
        /// same manager.
        /// </summary>
        readonly MesInvItemArnManager manager = new MesInvItemArnManager();

        [HttpPost("GetPageList")]
        public ResponseResult GetPageList(WarehouseQuery query)
        {
            try
            {
                // The result is always placed under tbBillList, whatever kind of value the manager
                // returns, so clients read that key for every endpoint.
                dynamic result = new System.Dynamic.ExpandoObject();
                result.tbBillList = manager.GetPagedResults(query);
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                // Exceptions do not escape the action. The error is returned through ResponseError
                // in place of the OK envelope.
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                result.tbBillList = manager.GetList();
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// id is a simple type, so under [ApiController] it binds from the route or query string,
        /// not the body.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                result.tbBillList = manager.GetById(id);
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The body must be a JSON array. The ids are passed on to the manager unchanged.
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                result.tbBillList = manager.DeleteByIds(ids);
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The URL segment comes from the route template, so the client calls Insert even though
        /// the method is named Add.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesInvItemArn data)
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                result.tbBillList = manager.Insert(data);
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// Differs from Insert only in which manager method is called. Whatever that method returns
        /// goes back under tbBillList.
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesInvItemArn data)
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                result.tbBillList = manager.InsertReturnIdentity(data);
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// The whole entity comes from the body and is passed unchanged to manager.Update.
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesInvItemArn data)
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();
                result.tbBillList = manager.Update(data);
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
    }
}
