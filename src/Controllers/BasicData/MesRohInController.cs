/*
 * Exposes HTTP POST endpoints that pass RohIn and MesRohIn payloads to a MesRohInManager and wrap
 * each return value in a ResponseResult whose data is an object with a single tbBillList property.
 * Save and SaveList also build a MessageCenter record before calling the manager. The record holds
 * the table name, the endpoint address, the request JSON and a fixed creator code. They fill in
 * the outcome and store the record through MessageCenterManager on both the success path and the
 * exception path. The other endpoints call the manager directly and record nothing.
 */
using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.service.BasicData;
using MES.Service.util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;

using System.Collections.Generic;

namespace MESApplication.Controllers.BasicData
{
    [ApiController]
    [Route("api/[controller]")]
    public class MesRohInController : ControllerBase
    {
        /// <summary>
        /// Stores the MessageCenter records built by Save and SaveList; no other action in this
        /// controller uses it.
        /// </summary>
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        /// <summary>
        /// Field initializers run for every controller instance, and ASP.NET Core creates one per
        /// request by default, so each request works with fresh managers.
        /// </summary>
        private readonly MesRohInManager m = new MesRohInManager();
        private readonly string TableName = "MES_ROHIN";

        /// <summary>
        /// Base address that the action name is appended to, giving the Url kept in each
        /// MessageCenter record, for example base plus "Save"; it is only recorded here and never
        /// called.
        /// </summary>
        private readonly string URL = "http://localhost:10054/api/MesRohIn/";
        private readonly string METHOD = "POST";



        [HttpPost("Save")]
        public ResponseResult Save(RohIn rohIn)
        {

            // The record is filled before the manager call, so the serialized request is captured
            // even when Save throws.
            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "Save";
            messageCenter.Method = METHOD;
            messageCenter.Data = Newtonsoft.Json.JsonConvert.SerializeObject(rohIn);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "PL017";

            try
            {

                // The ExpandoObject gets its member at runtime, so the response data serializes as
                // an object with one tbBillList member, here holding the boolean from Save.
                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                bool isOk=m.Save(rohIn);
                tbBillList.tbBillList = isOk;


                // Result mirrors the manager's return value: it is 1 only when Save returned true,
                // and 0 otherwise.
                messageCenter.Result = 0;
                if (isOk)
                {
                    messageCenter.Result = 1;
                }
                // DealWith 1 marks that the call finished without an exception, even when Result
                // stayed 0.
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                // The status is 0 whether isOk is true or false, so callers must read tbBillList
                // to tell success from failure.
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                // If the exception came from the _manager.save call above, this path stores the
                // same record again with Result and DealWith set to 0 and the exception text. If
                // this second save also throws, the exception leaves the action uncaught.
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = err.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(err);
            }

        }


        /// <summary>
        /// Follows the same logging flow as Save, but the whole list is serialized into one record
        /// and a single boolean from SaveList covers every item. An empty list still produces a
        /// record.
        /// </summary>
        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<RohIn> units)
        {

            MessageCenter messageCenter = new MessageCenter();
            messageCenter.TableName = TableName;
            messageCenter.Url = URL + "SaveList";
            messageCenter.Method = METHOD;
            messageCenter.Data = Newtonsoft.Json.JsonConvert.SerializeObject(units);
            messageCenter.Status = 1;
            messageCenter.CreateBy = "PL017";

            try
            {

                dynamic tbBillList = new System.Dynamic.ExpandoObject();

                bool isOk = m.SaveList(units);
                tbBillList.tbBillList = isOk;


                messageCenter.Result = 0;
                if (isOk)
                {
                    messageCenter.Result = 1;
                }
                messageCenter.DealWith = 1;
                _manager.save(messageCenter);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception err)
            {
                messageCenter.Result = 0;
                messageCenter.DealWith = 0;
                messageCenter.ResultData = err.Message;
                _manager.save(messageCenter);
                return ResponseResult.ResponseError(err);
            }

        }

        /// <summary>
        /// Returns what the manager's GetList yields, with no filter or paging. Neither this read
        /// nor the writes below create a MessageCenter record.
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
        /// Because of ApiController inference, the simple int id is bound from the query string,
        /// not from the POST body.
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
        /// The ids arrive as a JSON array of untyped values and reach the manager unchanged.
        /// Whatever it returns becomes tbBillList.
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
        /// The route is Insert although the C# method is named Add.
        /// </summary>
        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] MesRohIn data)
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
        /// Works like Insert, except that tbBillList carries the value returned by
        /// InsertReturnIdentity.
        /// </summary>
        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] MesRohIn data)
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
        /// Any exception from the manager becomes ResponseResult.ResponseError rather than an HTTP
        /// error status.
        /// </summary>
        [HttpPost("Update")]
        public ResponseResult Update([FromBody] MesRohIn data)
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
