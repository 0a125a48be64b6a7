-- Manufacturing instructions: the equipment list (设备清单, bill type 3613), SIP (3610) and SOP (3611)
-- bills: DAL.ClsMI_EquipmentBill / ClsMI_SIPBill / ClsMI_SOPBill, their list views, rights and number rules.

insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r || a from unnest(array['MI_EquipmentBill', 'MI_SIPBill', 'MI_SOPBill']) r,
    unnest(array['_Edit', '_Check', '_Close', '_Delete']) a
on conflict do nothing;

insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values
    (3613, '设备清单', 'SBQD', 6), (3610, 'SIP', 'SIP', 6), (3611, 'SOP', 'SOP', 6)
on conflict do nothing;

-- the header columns the five manufacturing-instruction bills share (Model.ClsMI_BaseBillMain): their main tables
-- (here and in 31_mi_work.sql) are made `like` it
create table if not exists MI_BaseBillMain (
    like Xt_BaseBillMain including all,
    HMaterID bigint not null default 0,
    HMaterNumber varchar(80) not null default '',
    HMaterTypeID bigint not null default 0,
    HUnitID bigint not null default 0,
    HUnitNumber varchar(80) not null default '',
    HCusID bigint not null default 0,
    HMaterNumberByCus varchar(80) not null default '',
    HName varchar(255) not null default '',
    HStandard boolean not null default false,
    HUseFlag varchar(50) not null default '',
    HUseMan varchar(50) not null default '',
    HUseDate varchar(30) not null default '',
    HRemark varchar(255) not null default '');

create table if not exists MI_EquipmentBillMain (like MI_BaseBillMain including all);

create table if not exists MI_EquipmentBillSub (
    like Xt_BaseBillSub including all,
    HEquipmentNumber varchar(80) not null default '',
    HEquipmentName varchar(255) not null default '',
    HEquipmentModel varchar(255) not null default '',
    HProcID bigint not null default 0,
    HProcID_S bigint not null default 0,
    HWorkToolID bigint not null default 0,
    HWorkProceID bigint not null default 0,
    HRemark varchar(255) not null default '');

-- the Equipment list: a row per line
create or replace view h_v_MI_EquipmentBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, '3613'::varchar as hbilltype, m.HBillNo as 单据号, m.HDate as 日期,
       m.HMaterNumber as 产品代码, t.HName as 产品名称, m.HUnitNumber as 单位代码, u.HName as 单位, y.HName as 产品类别,
       c.HName as 客户, m.HMaterNumberByCus as 客户代码, m.HName as 设备清单名称, m.HStandard as 默认设备清单,
       m.HUseFlag as 使用标志, m.HUseMan as 使用人, m.HUseDate as 使用日期, m.HRemark as 表头备注,
       s.HEquipmentNumber as 设备编号, s.HEquipmentName as 设备名称, s.HEquipmentModel as 设备型号,
       p.HNumber as 工序代码, p.HName as 工序, q.HNumber as 工段代码, q.HName as 工段,
       w.HNumber as 对应治夹具代码, w.HName as 对应治夹具, r.HNumber as 加工程序代码, r.HName as 加工程序, s.HRemark as 备注,
       m.HMaker as 制单人, m.HMakeDate as 制单日期, m.HChecker as 审核人, m.HCheckDate as 审核日期,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人,
       s.HSourceInterID as hsourceinterid, s.HSourceBillType as hsourcebilltype, s.HSourceBillNo as 源单单号
from MI_EquipmentBillMain m
join MI_EquipmentBillSub s on s.HInterID = m.HInterID
left join Gy_Material t on t.HItemID = m.HMaterID
left join Gy_Unit u on u.HItemID = m.HUnitID
left join Gy_MaterType y on y.HItemID = m.HMaterTypeID
left join Gy_Customer c on c.HItemID = m.HCusID
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_ProcMul q on q.HItemID = s.HProcID_S
left join Gy_WorkTool w on w.HItemID = s.HWorkToolID
left join Gy_WorkProce r on r.HItemID = s.HWorkProceID;

create table if not exists MI_SIPBillMain (like MI_BaseBillMain including all);

create table if not exists MI_SIPBillSub (
    like Xt_BaseBillSub including all,
    HFileNumber varchar(80) not null default '',
    HFileName varchar(255) not null default '',
    HProcID bigint not null default 0,
    HProcID_S bigint not null default 0,
    HFileType varchar(50) not null default '',
    HMakeUserName varchar(50) not null default '',
    HSendDate timestamp,
    HPath varchar(255) not null default '',
    HVerNum varchar(50) not null default '',
    HRemark varchar(255) not null default '');

-- the SIP list: a row per line
create or replace view h_v_MI_SIPBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, '3610'::varchar as hbilltype, m.HBillNo as 单据号, m.HDate as 日期,
       m.HMaterNumber as 产品代码, t.HName as 产品名称, m.HUnitNumber as 单位代码, u.HName as 单位, y.HName as 产品类别,
       c.HName as 客户, m.HMaterNumberByCus as 客户代码, m.HName as SIP名称, m.HStandard as 默认SIP,
       m.HUseFlag as 使用标志, m.HUseMan as 使用人, m.HUseDate as 使用日期, m.HRemark as 表头备注,
       s.HFileNumber as 加工程序编号, s.HFileName as 加工程序名称, p.HNumber as 工序代码, p.HName as 工序,
       q.HNumber as 工段代码, q.HName as 工段, s.HFileType as 文件类型, s.HMakeUserName as 编制人, s.HSendDate as 发布日期,
       s.HPath as 文件存放路径, s.HVerNum as 文件版本号, s.HRemark as 备注,
       m.HMaker as 制单人, m.HMakeDate as 制单日期, m.HChecker as 审核人, m.HCheckDate as 审核日期,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人,
       s.HSourceInterID as hsourceinterid, s.HSourceBillType as hsourcebilltype, s.HSourceBillNo as 源单单号
from MI_SIPBillMain m
join MI_SIPBillSub s on s.HInterID = m.HInterID
left join Gy_Material t on t.HItemID = m.HMaterID
left join Gy_Unit u on u.HItemID = m.HUnitID
left join Gy_MaterType y on y.HItemID = m.HMaterTypeID
left join Gy_Customer c on c.HItemID = m.HCusID
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_ProcMul q on q.HItemID = s.HProcID_S;

create table if not exists MI_SOPBillMain (like MI_BaseBillMain including all);

create table if not exists MI_SOPBillSub (
    like Xt_BaseBillSub including all,
    HFileNumber varchar(80) not null default '',
    HFileName varchar(255) not null default '',
    HProcID bigint not null default 0,
    HProcID_S bigint not null default 0,
    HFileType varchar(50) not null default '',
    HMakeUserName varchar(50) not null default '',
    HSendDate timestamp,
    HPath varchar(255) not null default '',
    HVerNum varchar(50) not null default '',
    HRemark varchar(255) not null default '');

-- the SOP list: a row per line
create or replace view h_v_MI_SOPBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, '3611'::varchar as hbilltype, m.HBillNo as 单据号, m.HDate as 日期,
       m.HMaterNumber as 产品代码, t.HName as 产品名称, m.HUnitNumber as 单位代码, u.HName as 单位, y.HName as 产品类别,
       c.HName as 客户, m.HMaterNumberByCus as 客户代码, m.HName as SOP名称, m.HStandard as 默认SOP,
       m.HUseFlag as 使用标志, m.HUseMan as 使用人, m.HUseDate as 使用日期, m.HRemark as 表头备注,
       s.HFileNumber as 加工程序编号, s.HFileName as 加工程序名称, p.HNumber as 工序代码, p.HName as 工序,
       q.HNumber as 工段代码, q.HName as 工段, s.HFileType as 文件类型, s.HMakeUserName as 编制人, s.HSendDate as 发布日期,
       s.HPath as 文件存放路径, s.HVerNum as 文件版本号, s.HRemark as 备注,
       m.HMaker as 制单人, m.HMakeDate as 制单日期, m.HChecker as 审核人, m.HCheckDate as 审核日期,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人,
       s.HSourceInterID as hsourceinterid, s.HSourceBillType as hsourcebilltype, s.HSourceBillNo as 源单单号
from MI_SOPBillMain m
join MI_SOPBillSub s on s.HInterID = m.HInterID
left join Gy_Material t on t.HItemID = m.HMaterID
left join Gy_Unit u on u.HItemID = m.HUnitID
left join Gy_MaterType y on y.HItemID = m.HMaterTypeID
left join Gy_Customer c on c.HItemID = m.HCusID
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_ProcMul q on q.HItemID = s.HProcID_S;
