/*
 * Exposes POST endpoints for sales orders under api/SalesOrder. Each one forwards its input to a
 * SalesOrderManager and returns the result as tbBillList in a ResponseResult with status 0 and
 * message OK. Exceptions from the manager become ResponseResult.ResponseError responses. None of
 * the actions writes a message log record.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service.BasicData;
using MES.Service.util;
using System;
using System.Dynamic;

namespace MESApplication.Controllers.BasicData
{
    /// <summary>
    /// The manager is created with the controller instance, which under default controller
    /// activation means once per request.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class SalesOrderController : ControllerBase
    {
        /// <summary>
        /// 销售订单表
        /// </summary>
        private readonly SalesOrderManager m = new SalesOrderManager();

        //MES 销售订单服务资料模型

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            // The action takes no input, so whatever m.GetList returns is sent back as is.
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.GetList();
                return new ResponseResult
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

        //MES 销售订单服务资料模型-指定ID查询

        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            // The id is bound from the query string because it is a simple type without a binding
            // attribute. A request without it binds as 0 instead of failing.
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.GetById(id);
                return new ResponseResult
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

        //MES 销售订单服务资料模型-根据条件删除对象组

        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            // The ids come from the JSON body as an untyped array and go to the manager unchanged;
            // its return value becomes tbBillList.
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult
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

        //MES 销售订单服务资料模型-插入-返回bool

        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] SalesOrder data)
        {
            // The route is Insert although the method is named Add, so clients call
            // api/SalesOrder/Insert.
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.Insert(data);
                return new ResponseResult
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

        //MES 销售订单服务资料模型-插入-返回id

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] SalesOrder data)
        {
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.InsertReturnIdentity(data);
                // tbBillList carries the value returned by InsertReturnIdentity, so the caller
                // receives it directly in the response data.
                return new ResponseResult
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

        //MES 销售订单服务资料模型-更新

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] SalesOrder data)
        {
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.Update(data);
                // Status stays 0 whenever m.Update returns without throwing, whatever its result,
                // so callers must read tbBillList to see the outcome.
                return new ResponseResult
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
