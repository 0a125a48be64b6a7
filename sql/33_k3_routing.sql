-- K3 routings (工艺路线, bill type 3301): DAL.ClsK3_RoutingBill.
create table if not exists K3_RoutingBillMain (
    like Xt_BaseBillMain including all,
    HName varchar(255) not null default '',
    HMaterID bigint not null default 0,
    HMaterNumber varchar(80) not null default '',
    HUnitID bigint not null default 0,
    HUnitNumber varchar(80) not null default '',
    HRoutingGroupID bigint not null default 0,
    HStandard boolean not null default false,
    HRemark varchar(255) not null default '',
    HMainProcID bigint not null default 0,
    HMainCenterID bigint not null default 0,
    HMainTimeUnit varchar(20) not null default '',
    HMainUnitTime bigint not null default 0,
    HMainWorkQty float8 not null default 0,
    HMainPrice float8 not null default 0,
    HStdSourceQty real not null default 0,
    HAddSourceRate real not null default 0,
    HDelSourceRate real not null default 0,
    HBillStatus int not null default 0);

create table if not exists K3_RoutingBillSub (
    like Xt_BaseBillSub including all,
    HProcNo int not null default 0,
    HProcID bigint not null default 0,
    HCenterID bigint not null default 0,
    HTimeUnit varchar(20) not null default '',
    HUnitTime bigint not null default 0,
    HWorkQty real not null default 0,
    HRemark varchar(255) not null default '',
    HCloseMan varchar(50) not null default '',
    HEntryCloseDate timestamp,
    HCloseType boolean not null default false);

insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values (3301, '工艺路线', 'GYLX', 6)
on conflict do nothing;

insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r from unnest(array['K3_RoutingBill_Edit', 'K3_RoutingBill_Check']) r
on conflict do nothing;

-- 工艺路线列表 (K3_RoutingBillList): a row per step
create or replace view h_v_K3_RoutingList as
select m.HInterID as hmainid, s.HEntryID as hsubid, m.HBillNo as 单据号, m.HDate::date as 日期, m.HName as 工艺路线名称,
       t.HNumber as 产品代码, t.HName as 产品名称, t.HModel as 规格型号, s.HProcNo::varchar as 工序号,
       p.HNumber as 工序代码, p.HName as 工序, c.HNumber as 工作中心代码, c.HName as 工作中心, s.HTimeUnit as 时间单位,
       s.HUnitTime as 运行时间, s.HWorkQty as 加工数量, s.HRemark as 备注, m.HMaker as 制单人, m.HChecker as 审核人,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人, m.HMaterID as HMaterID
from K3_RoutingBillMain m
join K3_RoutingBillSub s on s.HInterID = m.HInterID
left join K3_Material t on t.HItemID = m.HMaterID
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_WorkCenter c on c.HItemID = s.HCenterID;

-- KD工艺路线 (K3_RoutingBillQuery): a row per routing; its steps are in h_v_K3_RoutingBillQuerySub.
-- A routing has no department: 部门 is blank.
create or replace view h_v_K3_RoutingBillQuery as
select m.HInterID as hmainid, 0 as hsubid, m.HBillNo as 单据号, m.HDate::date as 日期, m.HName as 工艺路线名称,
       t.HNumber as 产品代码, t.HName as 产品名称, t.HModel as 规格型号, u.HName as 单位, ''::varchar as 部门,
       m.HRemark as 备注, m.HMaker as 制单人, m.HMakeDate as 制单日期, m.HChecker as 审核人, m.HCheckDate as 审核日期,
       m.HCloseMan as 关闭人, m.HDeleteMan as 作废人, m.HMaterID as HMaterID
from K3_RoutingBillMain m
left join K3_Material t on t.HItemID = m.HMaterID
left join K3_Unit u on u.HItemID = m.HUnitID;

create or replace view h_v_K3_RoutingBillQuerySub as
select s.HInterID as HMainID, s.HEntryID as hsubid, s.HProcNo::varchar as 工序号, p.HNumber as 工序代码, p.HName as 工序,
       c.HNumber as 工作中心代码, c.HName as 工作中心, s.HTimeUnit as 时间单位, s.HUnitTime as 运行时间,
       s.HWorkQty as 加工数量, s.HRemark as 备注
from K3_RoutingBillSub s
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_WorkCenter c on c.HItemID = s.HCenterID;
