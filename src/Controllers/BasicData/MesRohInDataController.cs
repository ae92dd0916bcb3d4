/*
 * Exposes HTTP POST endpoints that forward MesRohInData requests to a MesRohInDataManager. Each
 * manager return value is wrapped in a ResponseResult with status 0, message OK and an object
 * whose tbBillList property holds that value. Every action catches any exception and returns
 * ResponseResult.ResponseError instead. None of them writes a MessageCenter record the way the
 * save endpoints of MesRohInController do.
 */
using MES.Service.Modes;
using MES.Service.service.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;


namespace MESApplication.Controllers.BasicData
{
    [ApiController]
    [Route("api/[controller]")]
    public class MesRohInDataController : ControllerBase
    {
        /// <summary>
        /// Created with each controller instance, which ASP.NET Core's default activation makes
        /// once per request.
        /// </summary>
        private readonly MesRohInDataManager m = new MesRohInDataManager();



        /// <summary>
        /// Returns every row the manager's GetList yields, with no filtering or paging.
        /// </summary>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                tbBillList.tbBillList = m.GetList();
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                return ResponseResult.ResponseError(err);
            }
        }
        /// <summary>
        /// The int id is bound from the query string, because ApiController infers query binding
        /// for simple types that are not part of the route.
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                tbBillList.tbBillList = m.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                return ResponseResult.ResponseError(err);
            }
        }
        /// <summary>
        /// The body must be a JSON array. Its elements stay untyped objects and go to the manager
        /// as they are.
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] Object[] ids)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                tbBillList.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                return ResponseResult.ResponseError(err);
            }
        }

        /// <summary>
        /// Routed as Insert although the C# method is named Add.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesRohInData data)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                tbBillList.tbBillList = m.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                return ResponseResult.ResponseError(err);
            }
        }
        /// <summary>
        /// Differs from Insert only in which manager method supplies the value placed in
        /// tbBillList.
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesRohInData data)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                tbBillList.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                return ResponseResult.ResponseError(err);
            }
        }

        /// <summary>
        /// Whatever Update returns is sent back under status 0. Only an exception produces an error
        /// response.
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesRohInData data)
        {
            try
            {
                dynamic tbBillList = new System.Dynamic.ExpandoObject();
                tbBillList.tbBillList = m.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                return ResponseResult.ResponseError(err);
            }
        }
    }
}
