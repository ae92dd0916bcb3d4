/*
 * Exposes HTTP POST endpoints for an inbound inspection workflow. Each endpoint builds a fresh
 * RKJService, calls exactly one service method and returns its result. Request bodies arrive
 * either as raw JObject values, from which single fields are read by key, or as bound DTOs handed
 * to the service unchanged. Every success is wrapped the same way: the result goes on a dynamic
 * object under the property tbBillList and is returned with status 0 and message "OK". Exceptions
 * thrown inside the try blocks are turned into an error ResponseResult instead of escaping the
 * action.
 */
using MES.Service.Modes;
using MES.Service.util;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using System.Dynamic;
using Newtonsoft.Json;
using MES.Service.Dto.service;
using Microsoft.Extensions.Hosting.Internal;
using MES.Service.service.QC;

namespace MESApplication.Controllers.QC
{
    /// <summary>
    /// The [controller] token resolves to the class name minus its Controller suffix, so every
    /// action below is reached at api/RKJ/ followed by the name in its HttpPost attribute, for
    /// example api/RKJ/getMaxReleaseNo.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class RKJController : ControllerBase
    {
        //  查最大单号
        [HttpPost("getMaxReleaseNo")]
        public ResponseResult getMaxReleaseNo()
        {
            try
            {
                // ExpandoObject lets the result be attached under the fixed key tbBillList without
                // a dedicated response type; every action here uses that same key whatever the
                // result's type, so clients always read the payload from data.tbBillList.
                dynamic resultData = new ExpandoObject();
                // A new service instance is created per call, so the controller keeps no service
                // state between requests.
                RKJService service = new RKJService();
                // The string from the service is sent back as-is; it is not parsed or incremented
                // here.
                string bill = service.getMaxBillNo();
                resultData.tbBillList = bill;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                // Any exception from the service ends here and is converted by
                // ResponseResult.ResponseError into the returned body instead of propagating out
                // of the action.
                return ResponseResult.ResponseError(e);
            }
        }
        //  查所有车间组
        [HttpPost("getLineAll")]
        public ResponseResult getLineAll()
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // The action takes no parameters, so any body sent with the request has no effect
                // on which lines are returned.
                List<MesLine> list = service.getLineNo();
                resultData.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  根据车间查入库专案
        [HttpPost("getDaa001")]
        public ResponseResult getDaa001([FromBody] JObject data)
        {
            try
            {
                // Indexing a missing key yields null, so calling ToString on it throws; that
                // exception is caught below and reported as an error response, and the service is
                // never called with an empty line number.
                string lineNo = data["lineNo"].ToString();
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                List<RKJDaa001> list = service.GetDaa001s(lineNo);
                resultData.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  设置抽样数量
        [HttpPost("setJYItem")]
        public ResponseResult setJYItem([FromBody] JObject data)
        {
            try
            {
                string itemNo = data["itemNo"].ToString();
                // The quantity is read as text and converted with Convert.ToDecimal, so a JSON
                // number 5 and a string "5" both become 5m; a non-numeric value or a missing key
                // throws inside the try and comes back as an error response.
                decimal quantity = Convert.ToDecimal(data["quantity"].ToString());
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // The item number and the parsed quantity go to the service together, and the list
                // of QsItemOqcItem rows it returns is passed back unchanged.
                List<QsItemOqcItem> list = service.SetItems(itemNo, quantity);
                resultData.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  保存入库检验单
        [HttpPost("save")]
        public ResponseResult save([FromBody] RKJDto rkjDto)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // The whole bill is bound from the JSON body and handed over untouched; the
                // result's type is left to the service, and it is returned as given.
                var data = service.save(rkjDto);
                resultData.tbBillList = data;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  分页
        [HttpPost("getPage")]
        public ResponseResult getPage([FromBody] XJPageResult queryObj)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // Paging criteria arrive already bound into XJPageResult, and only the list of
                // rows is returned, with no total count added by this action.
                List<QsItemOqcReq> data = service.getPage(queryObj);
                resultData.tbBillList = data;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  查样本信息
        [HttpPost("getItems")]
        public ResponseResult getJYItem([FromBody] JObject data)
        {
            // The null-conditional reads turn a missing key into null instead of throwing, and
            // Convert.ToDecimal maps a null string to 0, so a request without pid or id queries
            // with 0 rather than failing.
            string pid = data["pid"]?.ToString();
            string id = data["id"]?.ToString();
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // Both ids are converted here, inside the try, so a non-numeric value such as "a1"
                // throws a FormatException that is returned as an error response.
                List<QsItemOqcItem> list = service.GetItems(Convert.ToDecimal(pid), Convert.ToDecimal(id));
                resultData.tbBillList = list;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  撤销入库检验单
        [HttpPost("removeXJ")]
        public ResponseResult removeXJ([FromBody] JObject data)
        {
            // A body without id gives null here, which the conversion below turns into 0, so the
            // service is then asked to remove record 0.
            string id = data["id"]?.ToString();
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // The service reports an affected-row count that is returned as-is; a count of 0
                // still arrives with status 0 and message "OK", so the client must check the
                // number to know whether anything was removed.
                int rows = service.removeXJ(Convert.ToDecimal(id));
                resultData.tbBillList = rows;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  查入库检验单第二页基础信息
        [HttpPost("getXjDetail02ById")]
        public ResponseResult getXjDetail02ById([FromBody] JObject data)
        {
            string id = data["id"]?.ToString();
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // The record comes back as an RKJDto, the same type that save and the saveRemarks
                // actions accept, so the client can edit it and send it back through those
                // endpoints.
                RKJDto rkjDto = service.getXjDetail02ById(Convert.ToDecimal(id));
                resultData.tbBillList = rkjDto;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  写入详细数据
        [HttpPost("SetQSItemDetail")]
        public ResponseResult SetQSItemDetail([FromBody] QsItemOqcItemDetail detail)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // The detail is bound straight from the body and passed to the service; the
                // returned row count is the only feedback on the insert.
                int rows = service.SetQSItemDetail(detail);
                resultData.tbBillList = rows;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  更新详细数据
        [HttpPost("UpdateQSItemDetail")]
        public ResponseResult UpdateQSItemDetail([FromBody] QsItemOqcItemDetail detail)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // Like the insert above, only a row count is returned, and even a count of 0
                // arrives with status 0 and message "OK".
                int rows = service.UpdateQSItemDetail(detail);
                resultData.tbBillList = rows;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  保存修改表头数据Gid
        [HttpPost("saveRemarksGid")]
        public ResponseResult saveRemarksGid([FromBody] RKJDto rkjDto)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // This action and saveRemarksPid accept the same RKJDto body and differ only in
                // which service method is called; which key field is used to locate the record is
                // decided in the service.
                int rows = service.saveRemarksGid(rkjDto);
                resultData.tbBillList = rows;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  保存修改表头数据Pid
        [HttpPost("saveRemarksPid")]
        public ResponseResult saveRemarksPid([FromBody] RKJDto rkjDto)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                int rows = service.saveRemarksPid(rkjDto);
                resultData.tbBillList = rows;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  保存入库检验单二级界面
        [HttpPost("saveRemarksById")]
        public ResponseResult saveRemarksById([FromBody] RKJDto rkjDto)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // The whole DTO is forwarded, and the service decides which of its fields to
                // write; the action adds no checks of its own.
                int rows = service.saveRemarksById(rkjDto);
                resultData.tbBillList = rows;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
        //  保存二级界面数据
        [HttpPost("saveItem")]
        public ResponseResult saveItem([FromBody] RKJDto rkjDto)
        {
            try
            {
                dynamic resultData = new ExpandoObject();
                RKJService service = new RKJService();
                // As with the other save actions, the body is passed through unchanged and only
                // the service's integer result is returned under tbBillList.
                int rows = service.saveItem(rkjDto);
                resultData.tbBillList = rows;
                return new ResponseResult
                {
                    status = 0,
                    message = "OK",
                    data = resultData
                };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }
    }
}
