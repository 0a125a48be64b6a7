-- Machining-program lists (加工程序清单, bill type 3612) and jig and fixture lists (治夹具清单, 3614):
-- DAL.ClsMI_WorkProceBill and DAL.ClsMI_WorkToolBill.
create table if not exists MI_WorkProceBillMain (like MI_BaseBillMain including all);

create table if not exists MI_WorkProceBillSub (
    like Xt_BaseBillSub including all,
    HFileNumber varchar(80) not null default '',
    HFileName varchar(255) not null default '',
    HProcID bigint not null default 0,
    HProcID_S bigint not null default 0,
    HFileType varchar(50) not null default '',
    HMakeUserName varchar(50) not null default '',
    HSendDate timestamp,
    HPath varchar(255) not null default '',
    HRemark varchar(255) not null default '');

create table if not exists MI_WorkToolBillMain (like MI_WorkProceBillMain including all);

create table if not exists MI_WorkToolBillSub (
    like Xt_BaseBillSub including all,
    HWorkToolNumber varchar(80) not null default '',
    HWorkToolName varchar(255) not null default '',
    HWorkToolModel varchar(255) not null default '',
    HVNum varchar(50) not null default '',
    HProcID bigint not null default 0,
    HProcID_S bigint not null default 0,
    HEquipmentID bigint not null default 0,
    HBom bigint not null default 0,
    HRemark varchar(255) not null default '');

-- the lists: a row per line
create or replace view h_v_MI_WorkProceBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, m.HBillNo as 单据号, m.HDate as 日期,
       m.HMaterNumber as 产品代码, t.HName as 产品名称, u.HName as 计量单位, y.HName as 物料类别, c.HName as 客户,
       m.HMaterNumberByCus as 客户对应代码, m.HName as 清单名称, m.HUseFlag as 使用标记, m.HUseMan as 启用人,
       m.HUseDate as 启用日期, s.HFileNumber as 加工程序编号, s.HFileName as 加工程序名称, p.HNumber as 工序代码,
       p.HName as 工序, pm.HNumber as 工段代码, pm.HName as 工段, s.HFileType as 文件类型, s.HMakeUserName as 编制人,
       s.HSendDate as 发布日期, s.HPath as 文件存放路径, s.HRelationQty as 关联数量, s.HRelationMoney as 关联金额,
       s.HRemark as 备注, m.HRemark as 表头备注, m.HMaker as 制单人, m.HMakeDate as 制单日期, m.HChecker as 审核人,
       m.HCheckDate as 审核日期, m.HCloseMan as 关闭人, m.HDeleteMan as 作废人,
       '3612'::varchar as hbilltype, s.HSourceInterID as hsourceinterid, s.HSourceBillType as hsourcebilltype,
       s.HSourceBillNo as 源单单号
from MI_WorkProceBillMain m
join MI_WorkProceBillSub s on s.HInterID = m.HInterID
left join Gy_Material t on t.HItemID = m.HMaterID
left join Gy_Unit u on u.HItemID = m.HUnitID
left join Gy_MaterType y on y.HItemID = m.HMaterTypeID
left join Gy_Customer c on c.HItemID = m.HCusID
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_ProcMul pm on pm.HItemID = s.HProcID_S;

create or replace view h_v_MI_WorkToolBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, m.HBillNo as 单据号, m.HDate as 日期,
       m.HMaterNumber as 产品代码, t.HName as 产品名称, u.HName as 计量单位, y.HName as 物料类别, c.HName as 客户,
       m.HMaterNumberByCus as 客户对应代码, m.HName as 清单名称, m.HUseFlag as 使用标记, m.HUseMan as 启用人,
       m.HUseDate as 启用日期, s.HWorkToolNumber as 治夹具编号, s.HWorkToolName as 治夹具名称,
       s.HWorkToolModel as 治夹具型号, s.HVNum as 版本号, p.HNumber as 工序代码, p.HName as 工序,
       pm.HNumber as 工段代码, pm.HName as 工段, e.HNumber as 对应加工设备代码, e.HName as 对应加工设备,
       s.HRelationQty as 关联数量, s.HRelationMoney as 关联金额, s.HRemark as 备注, m.HRemark as 表头备注,
       m.HMaker as 制单人, m.HMakeDate as 制单日期, m.HChecker as 审核人, m.HCheckDate as 审核日期,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人,
       '3614'::varchar as hbilltype, s.HSourceInterID as hsourceinterid, s.HSourceBillType as hsourcebilltype,
       s.HSourceBillNo as 源单单号
from MI_WorkToolBillMain m
join MI_WorkToolBillSub s on s.HInterID = m.HInterID
left join Gy_Material t on t.HItemID = m.HMaterID
left join Gy_Unit u on u.HItemID = m.HUnitID
left join Gy_MaterType y on y.HItemID = m.HMaterTypeID
left join Gy_Customer c on c.HItemID = m.HCusID
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_ProcMul pm on pm.HItemID = s.HProcID_S
left join Gy_WorkEquipment e on e.HItemID = s.HEquipmentID;

-- the rights the lists check, and the bill-number rules
insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r from unnest(array[
    'MI_WorkProceBill_Edit', 'MI_WorkProceBill_Check', 'MI_WorkProceBill_Close', 'MI_WorkProceBill_Delete',
    'MI_WorkToolBill_Edit', 'MI_WorkToolBill_Check', 'MI_WorkToolBill_Close', 'MI_WorkToolBill_Delete']) r
on conflict do nothing;
insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values
    (3612, '加工程序清单', 'JGCX', 6),
    (3614, '治夹具清单', 'ZJJ', 6)
on conflict do nothing;
