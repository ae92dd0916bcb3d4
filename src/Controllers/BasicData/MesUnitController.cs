/*
 * Exposes POST endpoints for unit master data under api/MesUnit. Each one hands its input to a
 * MesUnitManager and wraps the return value as tbBillList in a ResponseResult with status 0 and
 * message OK. Only Save and SaveList also write a MessageCenter record through
 * MessageCenterManager. That record is filled with the table name, endpoint URL, method and the
 * JSON of the input before the manager call, then saved either after the call returns or from the
 * catch block with the exception message. An exception from a manager call becomes
 * ResponseResult.ResponseError instead of propagating.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.BasicData;
using MES.Service.util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace MESApplication.Controllers.BasicData
{
    /// <summary>
    /// The ApiController attribute makes complex parameters bind from the request body and simple
    /// ones, such as the int id of GetById, bind from the query string. It also answers with a 400
    /// before the action runs when model validation fails.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class MesUnitController : ControllerBase
    {
        /// <summary>
        /// 单位
        /// </summary>
        private readonly MesUnitManager m = new MesUnitManager();

        /// <summary>
        /// 消息队列类
        /// </summary>
        private readonly MessageCenterManager _manager = new MessageCenterManager();


        //MES 创建单位表主服务资料模型

        [HttpPost("Save")]
        public ResponseResult Save(ErpUnit unit)
        {
            // The log record is built before the try so that the catch block can complete and save
            // the same record. Status is 1 on both paths, while Result and DealWith tell the
            // outcomes apart.
            MessageCenter ms = new MessageCenter();
            ms.TableName = TableName;
            ms.Url = URL + "Save";
            ms.Method = METHOD;
            ms.Data = JsonConvert.SerializeObject(unit);      // 参数转换JSON
            ms.Status = 1;
            // CreateBy is a fixed value and is not taken from the request.
            ms.CreateBy = "PL017";
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                var data = m.Save(unit);
                result.tbBillList = data;
                //日志记录
                ms.Result = 0;
                // Result mirrors the boolean from m.Save: 1 when it returned true, 0 when it
                // returned false. DealWith is 1 in both cases because the call finished without
                // throwing.
                if (data)
                    ms.Result = 1;
                ms.DealWith = 1;
                _manager.save(ms);

                // The response reports status 0 and OK even when m.Save returned false, so callers
                // must read tbBillList, true or false, to learn whether the save took effect.
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                // On any exception in the try block the record is marked Result 0 and DealWith 0,
                // with the exception message in ResultData, and it is saved before the error
                // response is built.
                ms.Result = 0;
                ms.DealWith = 0;
                ms.ResultData = ex.Message;
                _manager.save(ms);
                return ResponseResult.ResponseError(ex);
            }
        }

        //MES 创建单位表主服务资料模型 -- 批量插入

        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpUnit> units)
        {
            // Follows the same logging flow as Save, with the whole list serialized into the Data
            // of a single record and the URL suffix SaveList marking which endpoint produced it.
            MessageCenter ms = new MessageCenter();
            ms.TableName = TableName;
            ms.Url = URL + "SaveList";
            ms.Method = METHOD;
            ms.Data = JsonConvert.SerializeObject(units);      // 参数转换JSON
            ms.Status = 1;
            ms.CreateBy = "PL017";
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                var data = m.SaveList(units);
                result.tbBillList = data;
                //日志记录
                ms.Result = 0;
                // Result reflects the single bool that m.SaveList returns for the whole batch, so
                // the log holds no outcome for individual items.
                if (data)
                    ms.Result = 1;
                ms.DealWith = 1;
                _manager.save(ms);
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = result
                };
            }
            catch (Exception ex)
            {
                ms.Result = 0;
                ms.DealWith = 0;
                ms.ResultData = ex.Message;
                _manager.save(ms);
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 查询-数据资料
        /// </summary>
        /// <returns></returns>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            // This and the endpoints below create no MessageCenter records; only Save and SaveList
            // are logged.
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

        //MES 创建单位表主服务资料模型-指定ID查询

        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            // The id has no binding attribute, so it is read from the query string even though the
            // route accepts only POST. A missing id binds as 0 rather than failing.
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

        //MES 创建单位表主服务资料模型-根据条件删除对象组

        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            // The ids arrive from the JSON body as an untyped array and are passed to the manager
            // unchanged; whatever DeleteByIds returns is sent back as tbBillList.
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

        //MES 创建单位表主服务资料模型-插入-返回bool

        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesUnit data)
        {
            // The route is Insert although the method is named Add, so clients call
            // api/MesUnit/Insert.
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

        //MES 创建单位表主服务资料模型-插入-返回id

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesUnit data)
        {
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.InsertReturnIdentity(data);
                // tbBillList carries the value returned by InsertReturnIdentity, so the caller
                // gets it directly in the response data.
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

        //MES 创建单位表主服务资料模型-更新

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesUnit data)
        {
            try
            {
                //InsResul单据接受保存结果
                dynamic result = new ExpandoObject();
                //实际操作代码
                result.tbBillList = m.Update(data);
                // A failed update that returns a value instead of throwing still gets status 0, so
                // callers must check tbBillList.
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


        #region 常量参数

        /// <summary>
        /// 菜单名
        /// </summary>
        private readonly string TableName = "MES_UNIT";
        /// <summary>
        /// URL
        /// </summary>
        private readonly string URL = "http://localhost:10054/api/MesUnit/";
        /// <summary>
        /// 记录操作类型
        /// </summary>
        private readonly string METHOD = "POST";


        #endregion
    }
}
