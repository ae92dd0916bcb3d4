/*
 * Serves Womdaa records over HTTP POST at api/Womdaa, with one action for each WomdaaManager
 * operation, TestUpdate included. Each action calls its manager method and puts the returned value
 * on a fresh ExpandoObject under tbBillList. It then returns that inside a ResponseResult with
 * status 0 and message OK. A failure in the manager call is caught and reported through
 * ResponseError, so every action answers with a ResponseResult body.
 */
using MES.Service;
using MES.Service.Modes;
using MES.Service.util;
using SqlSugar;
using Microsoft.AspNetCore.Mvc;

namespace MESApplication.Controllers
{
    [ApiController]
    [Route("api/[controller]")]
    public class WomdaaController : ControllerBase
    {
        /// <summary>
        /// A new controller is created per request by default, so this initializer gives every
        /// request its own WomdaaManager.
        /// </summary>
        private readonly MES.Service.service.WomdaaManager manager = new MES.Service.service.WomdaaManager();

        /// <summary>
        /// This action has the same shape as Update but calls the manager's TestUpdate. How the two
        /// calls differ is decided inside WomdaaManager, not here.
        /// </summary>
        [HttpPost("TestUpdate")]
        public ResponseResult TestUpdate([FromBody] Womdaa data)
        {
            try
            {
                // The dynamic ExpandoObject lets any return type sit under tbBillList. Deletes,
                // inserts and updates use the same key as the list queries.
                dynamic result = new System.Dynamic.ExpandoObject();

                result.tbBillList = manager.TestUpdate(data);

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (System.Exception ex)
            {
                // ResponseError builds the reply from the caught exception. The response still
                // goes out as HTTP 200, because the action returns a plain object.
                return ResponseResult.ResponseError(ex);
            }
        }



        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic data = new System.Dynamic.ExpandoObject();

                data.tbBillList = manager.GetList();

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = data
                };
            }
            catch (System.Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }



        /// <summary>
        /// With ApiController, the int id is read from the query string, for example
        /// api/Womdaa/GetById?id=5.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic data = new System.Dynamic.ExpandoObject();

                data.tbBillList = manager.GetById(id);

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = data
                };
            }
            catch (System.Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }



        /// <summary>
        /// The body must be a JSON array; its elements reach the manager as untyped objects,
        /// converted by the configured serializer.
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic data = new System.Dynamic.ExpandoObject();

                data.tbBillList = manager.DeleteByIds(ids);

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = data
                };
            }
            catch (System.Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }



        /// <summary>
        /// The route comes from the attribute, so clients call api/Womdaa/Insert; the C# method
        /// name Add never appears in the URL.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] Womdaa data)
        {
            // A body that cannot be bound or fails model validation gets a 400 from ApiController
            // before this try runs.
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();

                result.tbBillList = manager.Insert(data);

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (System.Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }



        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] Womdaa data)
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();

                result.tbBillList = manager.InsertReturnIdentity(data);

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (System.Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }



        /// <summary>
        /// The body binds to Womdaa. Whatever the manager's Update returns is placed under
        /// tbBillList unconverted.
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] Womdaa data)
        {
            try
            {
                dynamic result = new System.Dynamic.ExpandoObject();

                result.tbBillList = manager.Update(data);

                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (System.Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
    }
}
