-- Forecast orders (预测单, bill type 87): DAL.ClsSc_PPOrderBill_K3.
create table if not exists Sc_PPOrderBillMain_K3 (
    like Xt_BaseBillMain including all,
    HRemark varchar(255) not null default '');

create table if not exists Sc_PPOrderBillSub_K3 (
    like Xt_BaseBillSub including all,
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
    HConfirmDate varchar(30) not null default '');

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
