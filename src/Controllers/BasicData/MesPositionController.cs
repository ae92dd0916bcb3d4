/*
 * Exposes POST endpoints for position base data. Each endpoint calls a MesPositionManager and
 * returns its result under a tbBillList property of an ExpandoObject, wrapped in a ResponseResult
 * with status 0 and message "OK". The two ERP-facing save endpoints also build a MessageCenter
 * record before calling the manager. They fill in its outcome afterwards and persist it through
 * MessageCenterManager, on both the success and the exception path. The other endpoints call the
 * manager directly and turn any exception into ResponseResult.ResponseError without writing a
 * record.
 */
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using SqlSugar;
using System;
using System.Collections.Generic;
using MES.Service.util;
using MES.Service.Dto.webApi;
using MES.Service.service.BasicData;
using MES.Service.Modes;
using MES.Service.service;

namespace MESApplication.Controllers.BasicData;

[ApiController]
[Route("api/[controller]")]
public class MesPositionController : ControllerBase
{
    /// <summary>
    /// Both managers are created with the controller, and ASP.NET Core builds a new controller per
    /// request by default, so each request works with its own instances.
    /// </summary>
    private readonly MesPositionManager m = new MesPositionManager();
    private readonly MessageCenterManager _manager = new MessageCenterManager();
    /// <summary>
    /// Table name stamped on every MessageCenter record written by Save and SaveList.
    /// </summary>
    private readonly string TableName = "MES_POSITION";
    /// <summary>
    /// Combined with the action name ("Save" or "SaveList") to form the Url stored in each message
    /// record, recording which endpoint received the call.
    /// </summary>
    readonly string URL = "http://localhost:10054/api/MesPosition/";
    readonly string METHOD = "POST";
     
      
    /// <summary>
    /// 保存单个工位
    /// </summary>
    /// <param name="unit"></param>
    /// <returns></returns>
    [HttpPost("Save")]
    public ResponseResult Save(ErpPosition unit)
    {
        // The record is filled before the manager runs, so the serialized input is kept even when
        // saving throws.
        MessageCenter messageCenter = new MessageCenter();
        messageCenter.TableName = TableName;
        messageCenter.Url = URL + "Save";
        messageCenter.Method = METHOD;
        // Serialized with Newtonsoft.Json from the bound parameter, not from the raw request text.
        messageCenter.Data = JsonConvert.SerializeObject(unit);
        messageCenter.Status = 1;
        messageCenter.CreateBy = "USR001";
        try
        {
            dynamic data = new System.Dynamic.ExpandoObject();
            var result = m.Save(unit);
            data.tbBillList = result;
            // Result becomes 1 only when the manager returns true. A false return still gives the
            // caller status 0 and "OK", with false in tbBillList.
            messageCenter.Result =0;
            if (result) messageCenter.Result = 1;
            // DealWith 1 marks that the call finished without an exception, whatever Result holds.
            messageCenter.DealWith =1 ;
            _manager.save(messageCenter);
            return new ResponseResult()
            {
                status = 0,
                message = "OK",
                data = data
            };
        }
        catch (Exception ex)
        {
            // On failure the record gets Result 0, DealWith 0 and the exception message, and it is
            // written before the error response is built.
            messageCenter.Result = 0;
            messageCenter.DealWith = 0;
            messageCenter.ResultData = ex.Message;
            _manager.save(messageCenter);
            return ResponseResult.ResponseError(ex);
        }
    }



    /// <summary>
    /// 保存工位列表
    /// </summary>
    /// <param name="units"></param>
    /// <returns></returns>
    [HttpPost("SaveList")]
    public ResponseResult SaveList(List<ErpPosition> units)
    {
        // Same logging flow as Save, but the whole list goes to the manager in one call, so a
        // single record covers every item.
        MessageCenter messageCenter = new MessageCenter();
        messageCenter.TableName = TableName;
        messageCenter.Url = URL + "SaveList";
        messageCenter.Method = METHOD;
        messageCenter.Data = JsonConvert.SerializeObject(units);
        messageCenter.Status = 1;
        messageCenter.CreateBy = "USR001";
        try
        {
            dynamic data = new System.Dynamic.ExpandoObject();
            var result = m.SaveList(units);
            data.tbBillList = result;
            messageCenter.Result = 0;
            if (result) messageCenter.Result = 1;
            messageCenter.DealWith = 1;
            _manager.save(messageCenter);
            return new ResponseResult()
            {
                status = 0,
                message = "OK",
                data = data
            };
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
    /// 获取工位基础数据列表
    /// </summary>
    /// <returns></returns>
    [HttpPost("GetList")]
    public ResponseResult GetList()
    {
        // Read and plain write endpoints from here on write no MessageCenter record.
        try
        {
            dynamic data = new System.Dynamic.ExpandoObject();
            data.tbBillList = m.GetList();
            return new ResponseResult()
            {
                status = 0,
                message = "OK",
                data = data
            };
        }
        catch (Exception ex)
        {
            return ResponseResult.ResponseError(ex);
        }
    }
    
    
    /// <summary>
    /// 根据工位实体主键查询
    /// </summary>
    /// <returns></returns>
    [HttpPost("GetById")]
    public ResponseResult GetById(int id)
    {
        // id is a simple type on an ApiController, so it is bound from the query string rather
        // than the body despite the POST verb.
        try
        {
            dynamic data = new System.Dynamic.ExpandoObject();
            data.tbBillList = m.GetById(id);
            return new ResponseResult(){
                status=0,
                message="OK",
                data=data
            };
        }
        catch(Exception ex)
        {
            return ResponseResult.ResponseError(ex);
        }
    }

    /// <summary>
    /// 根据工位实体主键集合批量删除
    /// </summary>
    /// <returns></returns>
    [HttpPost("DeleteByIds")]
    public ResponseResult DeleteByIds([FromBody]object[] ids)
    {
        // Keys arrive as a JSON array of untyped values and are passed to the manager unchanged.
        // tbBillList carries whatever the manager returns for the delete.
        try
        {
            dynamic data = new System.Dynamic.ExpandoObject();
            data.tbBillList = m.DeleteByIds(ids);
            return new ResponseResult(){
                status=0,
                message="OK",
                data=data
            };
        }
        catch(Exception ex)
        {
            return ResponseResult.ResponseError(ex);
        }
    }  
    
    /// <summary>
    /// 添加工位基础数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    [HttpPost("Insert")]
    public ResponseResult Add([FromBody] MesPosition data)
    {
        // Unlike Save, this takes a MesPosition from the body directly rather than an ErpPosition.
        try
        {
            dynamic responseData = new System.Dynamic.ExpandoObject();
            responseData.tbBillList = m.Insert(data);
            return new ResponseResult()
            {
                status = 0,
                message = "OK",
                data = responseData
            };
        }
        catch (Exception ex)
        {
            return ResponseResult.ResponseError(ex);
        }
    }

    /// <summary>
    /// 添加工位基础数据返回自增列
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    [HttpPost("InsertReturnIdentity")]
    public ResponseResult InsertReturnIdentity([FromBody] MesPosition data)
    {
        try
        {
            // tbBillList holds the manager's InsertReturnIdentity return value instead of the
            // Insert result.
            dynamic responseData = new System.Dynamic.ExpandoObject();
            responseData.tbBillList = m.InsertReturnIdentity(data);
            return new ResponseResult()
            {
                status = 0,
                message = "OK",
                data = responseData
            };
        }
        catch (Exception ex)
        {
            return ResponseResult.ResponseError(ex);
        }
    }
    /// <summary>
    /// 更新工位基础数据
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    [HttpPost("Update")]
    public ResponseResult Update([FromBody] MesPosition data)
    {
        try
        {
            dynamic responseData = new System.Dynamic.ExpandoObject();
            // The manager's Update return value is passed through unchanged. An exception becomes
            // ResponseError, so callers must check status, not only tbBillList.
            responseData.tbBillList = m.Update(data);
            return new ResponseResult()
            {
                status = 0,
                message = "OK",
                data = responseData
            };
        }
        catch (Exception ex)
        {
            return ResponseResult.ResponseError(ex);
        }
    }
}
