/*
 * Exposes three POST endpoints under api/Base that read values from the JSON request body, pass
 * them to a new BaseService, and wrap the service's return value in a ResponseResult. Every action
 * uses the same envelope: on success, status 0 and message "OK", with the result stored under the
 * tbBillList key of an ExpandoObject. Any exception is caught and turned into the reply by
 * ResponseResult.ResponseError instead of escaping the action.
 */
using Microsoft.AspNetCore.Mvc;
using MES.Service;
using MES.Service.service.QC;
using MES.Service.util;
using System;
using System.Dynamic;
using Newtonsoft.Json.Linq;

namespace MESApplication.Controllers.QC
{
    /// <summary>
    /// 图片处理
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class BaseController : ControllerBase
    {
        /// <summary>
        /// 保存图片超链
        /// </summary>
        [HttpPost("saveImage")]
        public ResponseResult saveImage([FromBody] MES.Service.Dto.service.ImageDataDto dto)
        {
            try
            {
                dynamic res = new ExpandoObject();
                int i = new BaseService().saveImage(dto.entity);
                res.tbBillList = i;
                return new ResponseResult { status = 0, message = "OK", data = res };

            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// 根据id删除图片
        /// </summary>
        [HttpPost("removeImage")]
        public ResponseResult removeImage([FromBody] JObject data)
        {
            try
            {
                // The id may be a JSON number or a numeric string, because the token is turned
                // into text before conversion. A missing id makes the indexer return null, so
                // ToString throws. A value such as 12.5 makes Convert.ToInt32 throw. Both cases
                // end in the catch below.
                int id = Convert.ToInt32(data["id"].ToString());
                dynamic res = new ExpandoObject();
                int i = new BaseService().removeImage(id);
                res.tbBillList = i;
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }
        /// <summary>
        /// 根据外键查询出对应的图片
        /// </summary>
        [HttpPost("getByFid")]
        public ResponseResult getByFid([FromBody] JObject data)
        {
            try
            {
                // Both fid and qsType must be present in the body. If either is missing, an
                // exception is raised and caught below, so the service is never queried with
                // partial input.
                int fid = Convert.ToInt32(data["fid"].ToString());
                string qsType = data["qsType"].ToString();
                dynamic res = new ExpandoObject();
                var list = new BaseService().getByFid(fid, qsType);
                res.tbBillList = list;
                return new ResponseResult { status = 0, message = "OK", data = res };
            }
            catch (Exception ex)
            {
                return ResponseResult.ResponseError(ex);
            }
        }

    }
}
