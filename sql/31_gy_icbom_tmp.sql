-- Temporary BOMs (临时BOM, bill type 3302): DAL.ClsGy_ICBomBill_Tmp. The lines keep the component's number,
-- name and unit as typed or imported, so that K3 materials and the K3 BOM can be made from them later.
create table if not exists Gy_ICBomBill_Tmp (
    like Xt_BaseBillMain including all,
    HRemark varchar(255) not null default '',
    HBomNumber varchar(50) not null default '',
    HDataInStatus varchar(20) not null default '',
    HVersion varchar(50) not null default '',
    HMaterID bigint not null default 0,
    HMaterNumber varchar(80) not null default '',
    HMaterName varchar(255) not null default '',
    HMaterModel varchar(255) not null default '',
    HUnitID bigint not null default 0,
    HUnitName varchar(80) not null default '',
    HQty float8 not null default 0,
    HYield float8 not null default 0,
    HChartNumber varchar(80) not null default '',
    HMaterGroupID bigint not null default 0,
    HParentID bigint not null default 0,
    HUnitGroupID bigint not null default 0,
    -- the K3 BOM made from this bill (ClsGy_ICBomBill_K3.AddBomBill); 0 until then
    HK3BomInterID bigint not null default 0);

create table if not exists Gy_ICBomBillSub_Tmp (
    like Xt_BaseBillSub including all,
    HMaterID bigint not null default 0,
    HMaterNumber varchar(80) not null default '',
    HMaterName varchar(255) not null default '',
    HMaterModel varchar(255) not null default '',
    HUnitID bigint not null default 0,
    HUnitName varchar(80) not null default '',
    HUnitGroupID bigint not null default 0,
    HAuxQty float8 not null default 0,
    HScrap float8 not null default 0,
    HMaterType bigint not null default 0,
    HMaterGroupID bigint not null default 0,
    HChartNumber varchar(80) not null default '',
    HWHID bigint not null default 0,
    HSPID bigint not null default 0,
    HNote varchar(255) not null default '',
    HRemark varchar(255) not null default '');

-- the temporary-BOM list (临时BOM单列表): a row per line
create or replace view h_v_Gy_ICBomBillList_Tmp as
select m.HInterID as hmainid, s.HEntryID as hsubid, m.HBillNo as 单据号, m.HDate as 日期,
       m.HMaterNumber as 物料代码, m.HMaterName as 物料名称, m.HMaterModel as 规格型号, m.HChartNumber as 图号,
       m.HVersion as 版本号, m.HUnitName as 单位, m.HQty as 数量,
       s.HMaterNumber as 子项物料代码, s.HMaterName as 子项物料名称, s.HMaterModel as 子项规格型号,
       s.HChartNumber as 子项图号, s.HUnitName as 子项单位, s.HAuxQty as 用量, s.HScrap as 损耗率, s.HNote as 描述,
       s.HRemark as 备注, m.HMaker as 制单人, m.HChecker as 审核人, m.HCloseMan as 关闭人, m.HDeleteMan as 作废人,
       m.HMaterID as HMaterID, s.HMaterID as HSubMaterID, m.HK3BomInterID as HK3BomInterID
from Gy_ICBomBill_Tmp m
join Gy_ICBomBillSub_Tmp s on s.HInterID = m.HInterID;

-- the production-BOM list (生产BOM单列表, Gy_ICBomBillList) shows the same bills
create or replace view h_v_Gy_ICBomBillList as
select hmainid, hsubid, 单据号, 日期, 物料代码, 物料名称, 规格型号, 图号, 版本号, 单位, 数量, 子项物料代码, 子项物料名称,
       子项规格型号, 子项图号, 子项单位, 用量, 损耗率, 描述, 备注, 制单人, 审核人, 关闭人, 作废人, HMaterID
from h_v_Gy_ICBomBillList_Tmp;

insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values
    (3302, '临时BOM', 'TBOM', 6)
on conflict do nothing;

insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r from unnest(array[
    'Gy_ICBomBill_Tmp_Edit', 'Gy_ICBomBill_Tmp_Check', 'Gy_ICBomBill_Edit', 'Gy_ICBomBill_Check']) r
on conflict do nothing;
