-- Forecast orders (预测单, bill type 87): DAL.ClsSc_PPOrderBill_K3.
create table if not exists Sc_PPOrderBillMain_K3 (
    HInterID bigint primary key,
    HBillNo varchar(50) not null default '',
    HDate timestamp,
    HYear int not null default 0,
    HPeriod int not null default 0,
    HMaker varchar(50) not null default '',
    HMakeDate varchar(30) not null default '',
    HChecker varchar(50) not null default '',
    HCheckDate varchar(30) not null default '',
    HCloseMan varchar(50) not null default '',
    HCloseDate varchar(30) not null default '',
    HDeleteMan varchar(50) not null default '',
    HDeleteDate varchar(30) not null default '',
    HUpDater varchar(50) not null default '',
    HUpDateDate varchar(30) not null default '',
    HRemark varchar(255) not null default '');

create table if not exists Sc_PPOrderBillSub_K3 (
    HInterID bigint not null,
    HEntryID int not null,
    HSourceInterID bigint not null default 0,
    HSourceEntryID bigint not null default 0,
    HSourceBillType varchar(50) not null default '',
    HSourceBillNo varchar(50) not null default '',
    HRelationQty float8 not null default 0,
    HRelationMoney float8 not null default 0,
    HCusID bigint not null default 0,
    HMaterID bigint not null default 0,
    HUnitID bigint not null default 0,
    HQty float8 not null default 0,
    HBeginDate timestamp,
    HEndDate timestamp,
    HRemark varchar(255) not null default '',
    HCloseMan varchar(50) not null default '',
    HEntryCloseDate timestamp,
    HCloseType boolean not null default false,
    HConfirmMan varchar(50) not null default '',
    HConfirmDate varchar(30) not null default '',
    primary key (HInterID, HEntryID));

-- the forecast-order list: a row per line
create or replace view h_v_Sc_PPOrderBillList_K3 as
select m.HInterID as hmainid, s.HEntryID as hsubid, m.HBillNo as 单据号, m.HDate as 日期,
       c.HNumber as 客户代码, c.HName as 客户名称, t.HNumber as 物料代码, t.HName as 物料名称, t.HModel as 规格型号,
       u.HName as 单位名称, s.HQty as 数量, s.HBeginDate as 预测开始日期, s.HEndDate as 预测截至日期, s.HRemark as 备注,
       s.HConfirmMan as 确认人, s.HConfirmDate as 确认日期, m.HMaker as 制单人, m.HChecker as 审核人,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人, s.HMaterID as HMaterID
from Sc_PPOrderBillMain_K3 m
join Sc_PPOrderBillSub_K3 s on s.HInterID = m.HInterID
left join K3_Customer c on c.HItemID = s.HCusID
left join K3_Material t on t.HItemID = s.HMaterID
left join K3_Unit u on u.HItemID = s.HUnitID;
