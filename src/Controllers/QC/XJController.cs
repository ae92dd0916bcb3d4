/*
 * Exposes the quality-check XJ operations as HTTP POST endpoints under api/XJ. Each action reads
 * its input from the JSON body, either as a loose JObject or as a DTO bound by the framework. It
 * then creates a fresh XJService for that call and stores the service result on an ExpandoObject
 * under the single property tbBillList. It returns that object in a ResponseResult with status 0
 * and message "OK". Exceptions thrown inside each try block become a ResponseError result, so
 * callers always read the payload as data.tbBillList. The controller holds no fields, so requests
 * share no state here.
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
    /// The [controller] token resolves to the class name minus "Controller", giving routes such as
    /// api/XJ/getAll; [ApiController] makes the framework answer with 400 on invalid model state
    /// before an action runs.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class XJController : ControllerBase
    {
        /// <summary>
        /// 获取XJ相关接口
        /// </summary>
        [HttpPost("getAll")]
        public ResponseResult getAll([FromBody] JObject data)
        {
            try
            {
                // A missing modify1Flag key makes the indexer return null, so ToString throws
                // inside the try and the caller gets a ResponseError; a body of {"modify1Flag": 1}
                // yields "1" and then 1, while a non-numeric value throws FormatException.
                int modify1Flag = Convert.ToInt32(data["modify1Flag"].ToString());
                // Wrapping the result in an ExpandoObject makes it serialize as an object with one
                // tbBillList property, the same shape every action in this controller returns.
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = new XJService().getAll(modify1Flag);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }



        /// <summary>
        /// 获取最大XJ单号
        /// </summary>
        [HttpPost("getMaxReleaseNo")]
        public ResponseResult getMaxReleaseNo()
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // Takes no input; the service alone decides the highest number.
                tbBillList.tbBillList = new XJService().getMaxReleaseNo();
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 获取站点
        /// </summary>
        [HttpPost("getLineAll")]
        public ResponseResult getLineAll()
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // Takes no body; the returned list comes straight from the service.
                tbBillList.tbBillList = new XJService().getLineAll();
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// 获取料号
        /// </summary>
        [HttpPost("getDaa001")]
        public ResponseResult getDaa001([FromBody] JObject data)
        {
            try
            {
                // The JSON key is daa020, passed on as the device type; both keys are required,
                // because a missing one throws on ToString and is reported through the catch.
                string deviceType = data["daa020"].ToString();
                string item = data["item"].ToString();
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = new XJService().getDaa001(deviceType, item);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }


        /// <summary>
        /// 补检料号
        /// </summary>
        [HttpPost("getBoardItem")]
        public ResponseResult getBoardItem([FromBody] JObject data)
        {
            try
            {
                // lineNo is required in the body; a missing key ends in a ResponseError rather
                // than a call with null.
                string lineNo = data["lineNo"].ToString();
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = new XJService().getBoardItem(lineNo);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 料号
        /// </summary>
        [HttpPost("getItem")]
        public ResponseResult getItem([FromBody] JObject data)
        {
            try
            {
                // The daa001 value is passed through as text with no conversion or trimming.
                string daa001 = data["daa001"].ToString();
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = new XJService().getItem(daa001);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 检验项目点选
        /// </summary>
        [HttpPost("setJYItem")]
        public ResponseResult setJYItem([FromBody] JObject data)
        {
            try
            {
                // itemNo is sent unchanged to setJYItem, and whatever that returns becomes the
                // payload.
                string itemNo = data["itemNo"].ToString();
                dynamic tbBillList = new ExpandoObject();
                tbBillList.tbBillList = new XJService().setJYItem(itemNo);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }



        /// <summary>
        /// XJ主表保存修改
        /// </summary>
        [HttpPost("save")]
        public ResponseResult save([FromBody] XJDto xjDto)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // The body is bound to XJDto by the framework, so field names must match the DTO's
                // properties; the service's return value is sent back as is.
                tbBillList.tbBillList = new XJService().save(xjDto);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// XJ新增料号
        /// </summary>
        [HttpPost("saveItem")]
        public ResponseResult saveItem([FromBody] XJDto xjDto)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // Uses the same XJDto shape as save but routes to the service's item-adding
                // method.
                tbBillList.tbBillList = new XJService().saveItem(xjDto);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }


        /// <summary>
        /// XJ分页查询
        /// </summary>
        [HttpPost("getPage")]
        public ResponseResult getPage([FromBody] XJPageResult queryObj)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // The query object carries the paging and filter values and is passed whole to the
                // service.
                tbBillList.tbBillList = new XJService().getPage(queryObj);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }


        /// <summary>
        /// 获取单条检验项目点
        /// </summary>
        [HttpPost("getJYItem")]
        public ResponseResult getJYItem([FromBody] JObject data)
        {
            // These reads sit before the try block and use ?. so a missing key gives null instead
            // of throwing; an exception raised here is not turned into a ResponseError by this
            // method's catch.
            string pid = data["pid"]?.ToString();
            string id = data["id"]?.ToString();

            try
            {
                dynamic tbBillList = new ExpandoObject();
                // Convert.ToDecimal on a null string returns 0, so a body without pid or id calls
                // getJYItem(0, 0); {"pid":"12","id":"3"} becomes 12m and 3m, and a non-numeric
                // value throws FormatException inside the try.
                tbBillList.tbBillList = new XJService().getJYItem(Convert.ToDecimal(pid), Convert.ToDecimal(id));
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 单条_获取检验项目及点检数据
        /// </summary>
        [HttpPost("getXjDetail02ById")]
        public ResponseResult getXjDetail02ById([FromBody] JObject data)
        {
            // Same conversion rule as getJYItem: an absent id reaches the service as 0.
            string id = data["id"]?.ToString();


            try
            {
                dynamic tbBillList = new ExpandoObject();
                // The id is parsed with Convert.ToDecimal inside the try, so a bad number is
                // reported through ResponseError.
                tbBillList.tbBillList = new XJService().getXjDetail02ById(Convert.ToDecimal(id));
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// 新增检验项目点
        /// </summary>
        [HttpPost("SetQSItemDetail")]
        public ResponseResult SetQSItemDetail([FromBody] QsQaItemXj02 detail)
        {
            try
            {
              // The body binds directly to the QsQaItemXj02 entity rather than a DTO.
              dynamic tbBillList = new ExpandoObject();
                XJService xjService = new XJService();
                // The service returns an int, which is handed back unchanged as tbBillList.
                int result = xjService.SetQSItemDetail(detail);
                tbBillList.tbBillList = result;

                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
              
                return ResponseResult.ResponseError(ex);
            }
        }

        /// <summary>
        /// 修改检验项目点
        /// </summary>
        [HttpPost("UpdateQSItemDetail")]
        public ResponseResult UpdateQSItemDetail([FromBody] QsQaItemXj02 detail)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                XJService xjService = new XJService();
                // Same flow as SetQSItemDetail: the entity comes from the body and the int result
                // from the service becomes the payload.
                int result = xjService.UpdateQSItemDetail(detail);
                tbBillList.tbBillList = result;

                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }


        /// <summary>
        /// 删除XJ;
        /// </summary>
        [HttpPost("removeXJ")]
        public ResponseResult removeXJ([FromBody] JObject data)
        {
            // A missing id yields null here, which Convert.ToDecimal turns into 0, so removeXJ is
            // called with 0.
            string id = data["id"]?.ToString();
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // The value removeXJ returns is passed back unchanged as the payload.
                tbBillList.tbBillList = new XJService().removeXJ(Convert.ToDecimal(id));
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }


        /// <summary>
        /// 尾封气锁 修改备注XJ号标识
        /// </summary>
        [HttpPost("saveRemarksGid")]
        public ResponseResult saveRemarksGid([FromBody] XJDto xjDto)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // This and the next two actions share the XJDto input and the response shape; they
                // differ only in which remark-saving service method handles the DTO.
                tbBillList.tbBillList = new XJService().saveRemarksGid(xjDto);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// 除气锁以外项目 修改备注XJ号标识
        /// </summary>
        [HttpPost("saveRemarksPid")]
        public ResponseResult saveRemarksPid([FromBody] XJDto xjDto)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // Routes the same DTO to saveRemarksPid.
                tbBillList.tbBillList = new XJService().saveRemarksPid(xjDto);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// XJ检验项目详情 修改备注XJ号标识
        /// </summary>
        [HttpPost("saveRemarksById")]
        public ResponseResult saveRemarksById([FromBody] XJDto xjDto)
        {
            try
            {
                dynamic tbBillList = new ExpandoObject();
                // Routes the same DTO to saveRemarksById.
                tbBillList.tbBillList = new XJService().saveRemarksById(xjDto);
                return new ResponseResult { status = 0, message = "OK", data = tbBillList };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
    }
}
