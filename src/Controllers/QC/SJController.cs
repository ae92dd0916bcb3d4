/*
 * Exposes the SJ quality-inspection operations as POST endpoints, each a thin wrapper over a new
 * SJService created for that call. Every action follows the same path: read its arguments from the
 * JSON body, call one service method, put the result on an ExpandoObject under the single property
 * tbBillList, and return that in a ResponseResult with status 0 and message "OK". The body is
 * either bound to a model or read as a raw JObject whose string fields are converted to decimal.
 * An exception thrown inside an action's try block becomes a ResponseResult through
 * ResponseResult.ResponseError rather than propagating. No state is shared between requests.
 */
using MES.Service.Dto.service;
using MES.Service.Modes;
using MES.Service.service.QC;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using System;
using System.Dynamic;

namespace MESApplication.Controllers.QC
{
    /// <summary>
    /// The [controller] token resolves to the class name without its Controller suffix, so each
    /// action is reached at api/SJ/ followed by its route string.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class SJController : ControllerBase
    {
        /// <summary>
        /// Takes no body and returns whatever string SJService.getMaxBillNo yields, wrapped as
        /// data.tbBillList.
        /// </summary>
        [HttpPost("GetMaxBillNo")]
        public ResponseResult GetMaxBillNo()
        {
            try
            {
                // The ExpandoObject lets the property name tbBillList be set at runtime. Clients
                // of every action here read their result from data.tbBillList, so renaming it
                // changes the response shape for all of them.
                dynamic tbBillList = new ExpandoObject();
                string BillList = new SJService().getMaxBillNo();
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                // ResponseError builds the failure response from the caught exception, so this
                // method never rethrows.
                return ResponseResult.ResponseError(e);
            }
        }
        /// <summary>
        /// The body is model-bound to SJPageResult and passed to the service unchanged, so any
        /// paging or filtering rules are applied inside getPage.
        /// </summary>
        [HttpPost("GetPage")]
        public ResponseResult GetPage([FromBody] SJPageResult queryObj)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                var BillList = new SJService().getPage(queryObj);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        /// <summary>
        /// Expects a body such as {"itemNo": "A1"}.
        /// </summary>
        [HttpPost("SetQSItems")]
        public ResponseResult SetQSItems([FromBody] JObject data)
        {
            try
            {
                // If itemNo is absent, the indexer yields null and ToString throws. Because this
                // happens inside the try, the caller still gets the ResponseError result instead
                // of an unhandled error.
                string itemNo = data["itemNo"].ToString();
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                var BillList = service.SetQSItems(itemNo);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// Save and SaveItem both accept a QsItem and differ only in which service method they
        /// call; what each one persists is decided by the service.
        /// </summary>
        [HttpPost("Save")]
        public ResponseResult Save([FromBody] QsItem item)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                var BillList = service.Save(item);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        /// <summary>
        /// The service result is returned under tbBillList as whatever type SaveItem returns. By
        /// contrast, the detail and remark actions below type it explicitly as int.
        /// </summary>
        [HttpPost("SaveItem")]
        public ResponseResult SaveItem([FromBody] QsItem item)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                var BillList = service.SaveItem(item);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// 获取检验项目
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [HttpPost("getQSItems")]
        public ResponseResult getQSItems([FromBody] JObject data)
        {
            // The ?. operator turns a missing key into a null string, and Convert.ToDecimal of a
            // null string yields 0. An omitted pid or id is therefore queried as 0 rather than
            // rejected; for example, {"pid": "12"} queries pid 12 with id 0.
            string pid = data["pid"]?.ToString();
            string id = data["id"]?.ToString();
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                // A non-numeric pid or id makes Convert.ToDecimal throw a FormatException here.
                // That happens inside the try, so it is reported through ResponseError.
                var BillList = service.getQSItems(Convert.ToDecimal(pid),Convert.ToDecimal(id));
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// setQS Item Details
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        [HttpPost("SetQSItemDetail")]
        public ResponseResult SetQSItemDetail([FromBody] QsItemIpiItemDetail detail)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                // The int from the service goes to the client as-is in tbBillList; this action
                // does not check its value.
                int BillList = service.SetQSItemDetail(detail);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// 获取 iten detail
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [HttpPost("getQSItemDetail")]
        public ResponseResult getQSItemDetail([FromBody] JObject data)
        {
            // Uses the same null-to-zero conversion as getQSItems, so {"pid": "5"} with no gid
            // queries pid 5 with gid 0.
            string pid = data["pid"]?.ToString();
            string gid = data["gid"]?.ToString();
            
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                var BillList = service.getQSItemDetail(Convert.ToDecimal(pid), Convert.ToDecimal(gid));
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// setQS Item Details
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        [HttpPost("UpdateQSItemDetail")]
        public ResponseResult UpdateQSItemDetail([FromBody] QsItemIpiItemDetail detail)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                // Takes the same QsItemIpiItemDetail model as SetQSItemDetail. The only difference
                // between the two actions is which service method receives it.
                int BillList = service.UpdateQSItemDetail(detail);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// 保存第一层备注
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [HttpPost("saveRemarksGid")]
        public ResponseResult saveRemarksGid([FromBody] QsItem item)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                // The three remark actions take a whole QsItem and return the service's int. Which
                // fields of the item are used at each level is decided in the service.
                int BillList = service.saveRemarksGid(item);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        /// <summary>
        /// 保存第二层备注
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [HttpPost("saveRemarksPid")]
        public ResponseResult saveRemarksPid([FromBody] QsItem item)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                // Follows the same pattern as saveRemarksGid, delegating to the second-level
                // service call.
                int BillList = service.saveRemarksPid(item);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// 保存第三层备注
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        [HttpPost("saveRemarksById")]
        public ResponseResult saveRemarksById([FromBody] QsItem item)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                // Follows the same pattern for the third level. Binding failures leave the model
                // null before the service is called, and the service decides how to handle that.
                int BillList = service.saveRemarksById(item);
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        /// <summary>
        /// Expects a body such as {"id": "42"}.
        /// </summary>
        [HttpPost("removeSJ")]
        public ResponseResult removeSJ([FromBody] JObject data)
        {
            // A missing id becomes null here and then 0 through Convert.ToDecimal, so the service
            // is called with id 0 rather than the request being refused.
            string id = data["id"]?.ToString();

            try
            {
                dynamic tbBillList = new ExpandoObject();
                SJService service = new SJService();
                // The int from removeSJ is returned unchanged; this action does not itself check
                // whether anything was removed.
                int BillList = service.removeSJ(Convert.ToDecimal(id));
                tbBillList.tbBillList = BillList;
                return new ResponseResult()
                {
                    status = 0,
                    message = "OK",
                    data = tbBillList
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
    }
}
