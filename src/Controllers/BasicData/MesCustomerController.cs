/*
 * An ASP.NET Core controller that exposes customer table operations as POST actions and hands each
 * one to the customer manager. Save and SaveList accept ERP customer records and write a
 * MessageCenter log entry for every call, whether it succeeds or throws. The log entry records the
 * table, route, method, serialized payload and outcome. The other actions call the manager
 * directly and write no log. Every action puts the manager's return value in a dynamic object
 * under tbBillList, answers status 0 with "OK", and turns any exception into
 * ResponseResult.ResponseError.
 */
using Microsoft.AspNetCore.Mvc;
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.BasicData;
using MES.Service.util;
using Newtonsoft.Json;

namespace MESApplication.Controllers.BasicData
{
    /// <summary>
    /// The [controller] token becomes "MesCustomer", the class name without its Controller suffix,
    /// so each action is reached at api/MesCustomer/ followed by its own route.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class MesCustomerController : ControllerBase
    {
        /// <summary>
        /// Both managers are built as field initializers, so each controller instance gets its own
        /// pair.
        /// </summary>
        readonly MessageCenterManager _manager = new MessageCenterManager();                                       // 记录服务请求中心
        readonly MesCustomerManager m = new MesCustomerManager();
        /// <summary>
        /// These three values go into every message-center record that Save and SaveList write. The
        /// logged route is URL joined with the action name, for example URL + "SaveList".
        /// </summary>
        readonly string TableName = "MES_CUSTOMER";
        readonly string URL = "http://localhost:10054/api/MesCustomer/";
        readonly string METHOD = "POST";

        /// <summary>
        /// 保存实体
        /// </summary>
        [HttpPost("Save")]
        public ResponseResult Save(ErpCustomer unit)
        {
            // The log record is filled in before the try block, so the catch block can save the
            // same record with the error details added.
            MessageCenter msg = new MessageCenter();//实例化一个消息中心
            msg.TableName = TableName;
            msg.Url = URL + "Save";
            msg.Method = METHOD;
            // The input is serialized before the manager is called, so the log holds the payload
            // as it was received.
            msg.Data = JsonConvert.SerializeObject(unit);
            msg.Status = 1;
            msg.CreateBy = "PL017";

            try
            {
                dynamic rowObj = new System.Dynamic.ExpandoObject();
                // Save returns a bool, and that bool is both returned to the caller and mapped
                // into Result: 1 when true, 0 when false.
                var affected = m.Save(unit);
                rowObj.tbBillList = affected;
                msg.Result = 0;
                if (affected)
                    msg.Result = 1;
                // DealWith is 1 on this path, where no exception was thrown, and 0 in the catch
                // block. Together with Result it tells a completed call that returned false apart
                // from one that failed.
                msg.DealWith = 1;
                _manager.save(msg);

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                // On an exception, both flags are set to 0 and only the exception message is
                // stored in ResultData before the entry is logged.
                msg.Result = 0;
                msg.DealWith = 0;
                msg.ResultData = e.Message;
                _manager.save(msg);
                return ResponseResult.ResponseError(e);
            }
        }
        /// <summary>
        /// 批量保存
        /// </summary>
        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpCustomer> units)
        {
            MessageCenter msg = new MessageCenter();//实例化一个消息中心
            msg.TableName = TableName;
            msg.Url = URL + "SaveList";
            msg.Method = METHOD;
            msg.Data = JsonConvert.SerializeObject(units);
            msg.Status = 1;
            msg.CreateBy = "PL017";

            try
            {
                dynamic rowObj = new System.Dynamic.ExpandoObject();
                // Works like Save, but the whole list goes to the manager in one call. The single
                // bool it returns stands for the whole batch.
                var affected = m.SaveList(units);
                rowObj.tbBillList = affected;
                msg.Result = 0;
                if (affected)
                    msg.Result = 1;
                msg.DealWith = 1;
                _manager.save(msg);

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                msg.Result = 0;
                msg.DealWith = 0;
                msg.ResultData = e.Message;
                _manager.save(msg);
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// 查询所有。返回的记录较多时，不建议使用
        /// </summary>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                // Returns every row unpaged and writes no message-center log.
                dynamic rowObj = new System.Dynamic.ExpandoObject();
                rowObj.tbBillList = m.GetList();

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        /// <summary>
        /// 根据主键id字段查询表中一条记录
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic rowObj = new System.Dynamic.ExpandoObject();
                // id is a simple type with no [FromBody], so [ApiController] binds it from the
                // query string.
                rowObj.tbBillList = m.GetById(id);

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        /// <summary>
        /// 根据id集合删除记录
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic rowObj = new System.Dynamic.ExpandoObject();
                // The ids are read from the JSON request body as untyped values and passed to the
                // manager unchanged. The manager's result is returned as it stands.
                rowObj.tbBillList = m.DeleteByIds(ids);

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// 添加，根据传入的实体插入表
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesCustomer data)
        {
            try
            {
                dynamic rowObj = new System.Dynamic.ExpandoObject();
                // This action and the two after it take a MesCustomer, not the ErpCustomer used by
                // Save and SaveList.
                rowObj.tbBillList = m.Insert(data);

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        ///  添加并返回自增列。
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesCustomer data)
        {
            try
            {
                dynamic rowObj = new System.Dynamic.ExpandoObject();
                // tbBillList holds the identity value that the manager returns for the new row.
                rowObj.tbBillList = m.InsertReturnIdentity(data);

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }

        }

        /// <summary>
        /// 根据实体主键字段更新形参实体。
        /// 实体必须有主键。
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesCustomer data)
        {
            try
            {

                dynamic rowObj = new System.Dynamic.ExpandoObject();
                // Which row gets updated depends on the primary key in data, and status stays 0
                // whatever value the manager returns.
                rowObj.tbBillList = m.Update(data);

                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = rowObj
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

    }
}
