/*
 * Exposes HTTP POST endpoints for staff records, passing each request to a staff manager and
 * wrapping its return value in a ResponseResult whose data holds a tbBillList property. The two
 * endpoints that take ErpStaff input also write an audit entry through the message-center manager,
 * recording the table, endpoint address, method, JSON payload and outcome, whether the save
 * returns or throws. The other endpoints only turn exceptions into an error response through
 * ResponseResult.ResponseError.
 */
using Microsoft.AspNetCore.Mvc;
using MES.Service.service.BasicData;
using System.Dynamic;
using MES.Service.Modes;
using System.Collections.Generic;
using MES.Service.Dto.webApi;
using Newtonsoft.Json;
using System;
using MES.Service.util;
using MES.Service.service;

namespace MESApplication.Controllers.BasicData
{
    [ApiController, Route("api/[controller]")]
    public class MesStaffController : ControllerBase
    {
        /// <summary>
        /// Handles every staff read and write; each endpoint makes exactly one call on it.
        /// </summary>
        private readonly MesStaffManager m = new MesStaffManager();
        /// <summary>
        /// Used only by the two save endpoints, which store one audit record per request.
        /// </summary>
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        /// <summary>
        /// Base address joined with the action name to form the Url stored in each audit record,
        /// such as base plus "SaveStaff".
        /// </summary>
        private readonly string URL = "http://localhost:10054/api/MesStaff/";
        private readonly string tableName = "MES_STAFF";
        private readonly string method = "POST";

        [HttpPost("SaveStaff")]
        public ResponseResult SaveStaff(ErpStaff staff)
        {
            ResponseResult result = new ResponseResult();
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = tableName;
            // The audit record is filled in before the try block, so both the success path and the
            // catch block can save the same record.
            messageCenter.Url = URL + "SaveStaff";
            messageCenter.Method = method;
            messageCenter.Data = JsonConvert.SerializeObject(staff);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "PL017";
            try
            {
                dynamic resultInfos = new ExpandoObject();
                // Assigning the result to an ExpandoObject property means the client receives it
                // as data.tbBillList.
                bool tbBillList = m.Save(staff);
                resultInfos.tbBillList = tbBillList;
                messageCenter.Result = 0;
                // Result becomes 1 only when Save returns true. The response still carries status
                // 0 and "OK" when Save returns false, so a caller must read tbBillList to see
                // whether the save worked.
                if (tbBillList) messageCenter.Result = 1;
                // DealWith is 1 when the save call returns without throwing and 0 in the catch
                // block, whatever Result holds.
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                result.status = 0;
                result.message = "OK";
                result.data = resultInfos;
                return result;
            }
            catch (Exception ex)
            {
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                // The exception message is kept in the audit record before the error response is
                // built.
                messageCenter.ResultData = ex.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(ex);
            }
        }

        [HttpPost("SaveStaffList")]
        public ResponseResult SaveStaffList(List<ErpStaff> staffs)
        {
            ResponseResult result = new ResponseResult();
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = tableName;
            messageCenter.Url = URL + "SaveStaffList";
            messageCenter.Method = method;
            messageCenter.Data = JsonConvert.SerializeObject(staffs);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "PL017";
            try
            {
                dynamic resultInfos = new ExpandoObject();
                // Sends the whole list in a single SaveList call and gets back one bool, so the
                // audit record cannot show which items failed.
                bool tbBillList = m.SaveList(staffs);
                resultInfos.tbBillList = tbBillList;
                messageCenter.Result = 0;
                if (tbBillList) messageCenter.Result = 1;
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                result.status = 0;
                result.message = "OK";
                result.data = resultInfos;
                return result;
            }
            catch (Exception ex)
            {
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = ex.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 查询全部
        /// </summary>
        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                dynamic data = new ExpandoObject();
                // Returns the manager's full list with no filtering or paging.
                data.tbBillList = m.GetList();
                return new ResponseResult { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 根据ID查询
        /// </summary>
        [HttpPost("GetById")]
        public ResponseResult GetById(int id)
        {
            try
            {
                dynamic data = new ExpandoObject();
                data.tbBillList = m.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 根据ID批量删除
        /// </summary>
        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] object[] ids)
        {
            try
            {
                dynamic data = new ExpandoObject();
                // The ids go to the manager unchanged as object values, and whatever it returns is
                // placed in tbBillList.
                data.tbBillList = m.DeleteByIds(ids);

                return new ResponseResult { status = 0, message = "OK", data = data };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesStaff data)
        {
            try
            {
                dynamic item = new ExpandoObject();
                item.tbBillList = m.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = item };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 新增,返回自增列
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesStaff data)
        {
            try
            {
                dynamic item = new ExpandoObject();
                // Whatever InsertReturnIdentity returns is passed to the client as tbBillList, the
                // same way Add passes on the result of Insert.
                item.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = item };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesStaff data)
        {
            try
            {
                dynamic item = new ExpandoObject();
                // The whole MesStaff from the body goes to the manager, and its return value
                // becomes tbBillList with status 0.
                item.tbBillList = m.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = item };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
    }
}
