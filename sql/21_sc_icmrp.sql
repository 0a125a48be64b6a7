-- Planned orders (计划订单, bill type 500): DAL.ClsSc_ICMrpResultBill_K3, a bill with a header only.
create table if not exists Sc_ICMrpResultBillMain_K3 (
    like Xt_BaseBillMain including all,
    HNeedDate timestamp,
    HPlanBeginDate timestamp,
    HPlanEndDate timestamp,
    HEmpID bigint not null default 0,
    HEmpNumber varchar(80) not null default '',
    HDeptID bigint not null default 0,
    HDeptNumber varchar(80) not null default '',
    HMaterID bigint not null default 0,
    HMaterNumber varchar(80) not null default '',
    HUnitID bigint not null default 0,
    HUnitNumber varchar(80) not null default '',
    HAuxPlanQty float8 not null default 0,
    HSeOrderInterID bigint not null default 0,
    HSeOrderEntryID bigint not null default 0,
    HSeOrderBillNo varchar(50) not null default '',
    HRunID bigint not null default 0);

-- the planned-order list: a row per bill (hsubid 0: no lines)
create or replace view h_v_Sc_ICMrpResultBillList_K3 as
select m.HInterID as hmainid, 0 as hsubid, m.HBillNo as 单据号, m.HDate as 日期,
       e.HName as 业务员, d.HName as 部门, t.HNumber as 产品代码, t.HName as 产品名称, t.HModel as 规格型号,
       u.HName as 计量单位, m.HAuxPlanQty as 建议订单量, m.HNeedDate as 需求日期, m.HPlanBeginDate as 计划开工日期,
       m.HPlanEndDate as 计划完工日期, m.HSeOrderBillNo as 销售订单号, m.HMaker as 制单人, m.HChecker as 审核人,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人, m.HMaterID as HMaterID
from Sc_ICMrpResultBillMain_K3 m
left join K3_Employee e on e.HItemID = m.HEmpID
left join K3_Department d on d.HItemID = m.HDeptID
left join K3_Material t on t.HItemID = m.HMaterID
left join K3_Unit u on u.HItemID = m.HUnitID;

insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values
    (500, '计划订单', 'JH', 6)
on conflict do nothing;

insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r from unnest(array[
    'Sc_ICMrpResultBill_K3_Edit', 'Sc_ICMrpResultBill_K3_Check']) r
on conflict do nothing;
