using MES.Service.Dto.webApi;
using MES.Service.Modes;
using MES.Service.service;
using MES.Service.util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace MESApplication.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class WomcaaController : ControllerBase
    {
        private readonly MessageCenterManager _manager = new MessageCenterManager();
        private readonly WomcaaManager m = new WomcaaManager();   //数据持久化模块，如果没有其他需求，仅供CURD生成用
        private readonly string TableName = "WOMCAA";
        private readonly string URL = "http://localhost:10054/api/Womcaa/";
        private readonly string METHOD = "POST";

        #region   自定义方法

        [HttpPost("Save")]
        public ResponseResult Save(ErpWOM rohIn)
        {
            MessageCenter o = new MessageCenter();
            o.TableName = TableName;
            o.Url = URL + "Save";
            o.Method = METHOD;
            o.Data = JsonConvert.SerializeObject(rohIn);
            o.Status = 1;
            o.CreateBy = "USR001";

            try
            {
                var tem = new ExpandoObject() as dynamic;
                var result = m.Save(rohIn);
                tem.tbBillList = result;
                o.Result = 0;
                if (result) o.Result = 1;
                o.DealWith = 1;
                _manager.save(o);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                o.Result = 0;
                o.DealWith = 0;
                o.ResultData = e.Message;
                _manager.save(o);
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("SaveList")]
        public ResponseResult SaveList(List<ErpWOM> units)
        {
            MessageCenter o = new MessageCenter();
            o.TableName = TableName;
            o.Url = URL + "SaveList";
            o.Method = METHOD;
            o.Data = JsonConvert.SerializeObject(units);
            o.Status = 1;
            o.CreateBy = "USR001";

            try
            {
                var tem = new ExpandoObject() as dynamic;
                var result = m.SaveList(units);
                tem.tbBillList = result;
                o.Result = 0;
                if (result) o.Result = 1;
                o.DealWith = 1;
                _manager.save(o);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                o.Result = 0;
                o.DealWith = 0;
                o.ResultData = e.Message;
                _manager.save(o);
                return ResponseResult.ResponseError(e);
            }
        }




        #endregion


        #region  内置基础方法

        [HttpPost("GetList")]
        public ResponseResult GetList()
        {
            try
            {
                var tem = new ExpandoObject() as dynamic;
                tem.tbBillList = m.GetList();
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }



        [HttpPost("GetById")]
        public ResponseResult GetById(Int32 id)
        {
            try
            {
                var tem = new ExpandoObject() as dynamic;
                tem.tbBillList = m.GetById(id);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }


        [HttpPost("DeleteByIds")]
        public ResponseResult DeleteByIds([FromBody] Object[] ids)
        {
            try
            {
                var tem = new ExpandoObject() as dynamic;
                tem.tbBillList = m.DeleteByIds(ids);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("Insert")]
        public ResponseResult Add([FromBody] Womcaa  data)
        {
            try
            {
                var tem = new ExpandoObject() as dynamic;
                tem.tbBillList = m.Insert(data);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("InsertReturnIdentity")]
        public ResponseResult InsertReturnIdentity([FromBody] Womcaa  data)
        {
            try
            {
                var tem = new ExpandoObject() as dynamic;
                tem.tbBillList = m.InsertReturnIdentity(data);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }

        [HttpPost("Update")]
        public ResponseResult Update([FromBody] Womcaa data)
        {
            try
            {
                var tem = new ExpandoObject() as dynamic;
                tem.tbBillList = m.Update(data);
                return new ResponseResult { status = 0, message = "OK", data = tem };
            }
            catch (Exception e)
            {
                return ResponseResult.ResponseError(e);
            }
        }



        #endregion
    }
}
