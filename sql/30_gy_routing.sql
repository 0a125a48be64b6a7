-- Process routings (工艺路线, bill type 3301): DAL.ClsGy_RoutingBill, the list Gy_RoutingBillList and the imports.
create table if not exists Gy_RoutingBillMain (
    like Xt_BaseBillMain including all,
    HName varchar(255) not null default '',
    HMaterID bigint not null default 0,
    HMaterNumber varchar(80) not null default '',
    HUnitID bigint not null default 0,
    HUnitNumber varchar(80) not null default '',
    HRoutingGroupID bigint not null default 0,
    HStandard boolean not null default false,
    HRemark varchar(255) not null default '',
    HMainGroupID bigint not null default 0,
    HMainProcID bigint not null default 0,
    HMainCenterID bigint not null default 0,
    HMainTimeUnit varchar(20) not null default '',
    HMainUnitTime bigint not null default 0,
    HMainWorkQty real not null default 0,
    HMainPrice real not null default 0,
    HStdSourceQty real not null default 0,
    HAddSourceRate real not null default 0,
    HDelSourceRate real not null default 0,
    HUseFlag boolean not null default false,
    HUseMan varchar(50) not null default '',
    HUseDate varchar(30) not null default '');

create table if not exists Gy_RoutingBillSub (
    like Xt_BaseBillSub including all,
    HProcNo int not null default 0,
    HProcID bigint not null default 0,
    HCenterID bigint not null default 0,
    HProcID_S bigint not null default 0,
    HCenterID_S bigint not null default 0,
    HMouldNo varchar(80) not null default '',
    HPackStd varchar(80) not null default '',
    HPack varchar(80) not null default '',
    HPutArea varchar(80) not null default '',
    HWorkQty_S float8 not null default 0,
    HSubStdEmpQty_S float8 not null default 0,
    HChangeMould float8 not null default 0,
    HMyWorkDays float8 not null default 0,
    HMyFixWorkDays float8 not null default 0,
    HTimeUnit varchar(20) not null default '',
    HUnitTime bigint not null default 0,
    HWorkQty real not null default 0,
    HReadyTime real not null default 0,
    HQueueTime real not null default 0,
    HMoveTime real not null default 0,
    HSubStdEmpQty float8 not null default 0,
    HSubCanUseSourceQty real not null default 0,
    HRemark varchar(255) not null default '',
    HFixPrice real not null default 0,
    HProcPrice real not null default 0,
    HBadPrice real not null default 0,
    HWasterPrice real not null default 0,
    HBeginDayQty real not null default 0,
    HBeginFixQty real not null default 0,
    HFixWorkDays real not null default 0,
    HTrunWorkDays real not null default 0,
    HReadyTimes real not null default 0,
    HICMOReadyTimes real not null default 0,
    HStdFlag boolean not null default false,
    HAutoTrunFlag boolean not null default false,
    HProcType varchar(20) not null default '',
    HCloseMan varchar(50) not null default '',
    HCloseType boolean not null default false);

-- the imports take the product's unit number with the product (ClsK3_Material_View)
alter table K3_Material add column if not exists HUnitNumber varchar(80) not null default '';

-- the routing list: a row per step
create or replace view h_v_Gy_RoutingBillList as
select m.HInterID as hmainid, s.HEntryID as hsubid, m.HBillNo as 单据号, m.HDate::date as 日期, m.HName as 工艺路线名称,
       t.HNumber as 产品代码, t.HName as 产品名称, t.HModel as 规格型号, u.HName as 单位, s.HProcNo::varchar as 流水号,
       ms.HName as 工段, lc.HName as 产线中心, p.HName as 工序, c.HNumber as 工作中心代码, c.HName as 工作中心,
       s.HTimeUnit as 时间单位, s.HUnitTime as 运行时间, s.HWorkQty as 加工数量, s.HFixPrice as 班产定额,
       s.HProcPrice as 工序工价, s.HRemark as 备注, m.HMaker as 制单人, m.HChecker as 审核人, m.HCloseMan as 关闭人,
       m.HDeleteMan as 作废人, m.HUseMan as 启用人, m.HUseDate as 启用日期, m.HMaterID as HMaterID
from Gy_RoutingBillMain m
join Gy_RoutingBillSub s on s.HInterID = m.HInterID
left join K3_Material t on t.HItemID = m.HMaterID
left join K3_Unit u on u.HItemID = m.HUnitID
left join Gy_Process p on p.HItemID = s.HProcID
left join Gy_WorkCenter c on c.HItemID = s.HCenterID
left join Gy_ProcMul ms on ms.HItemID = s.HProcID_S
left join Gy_LineCenter lc on lc.HItemID = s.HCenterID_S;

insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values
    (3301, '工艺路线', 'GYLX', 6)
on conflict do nothing;

insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r from unnest(array[
    'Gy_RoutingBill_Edit', 'Gy_RoutingBill_Check']) r
on conflict do nothing;
