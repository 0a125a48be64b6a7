-- The production-line board (产线MES系统, Sc_ProductionLineList): the production resources of its tree, the
-- tasks with their status, the pause records, and the board's view.

-- production resources (tree "生产资源": Gy_BaseFun.LoadTree / LoadAllNodes / FindRow); HParentID 0 = top level
create table if not exists Gy_Source (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '',
    HParentID bigint not null default 0);

-- the production tasks on the lines; HICMOStatus 0 待开工, 1 生产中, 2 挂起中, 3 已完工
create table if not exists Sc_ICMOBillStatus_Tmp (
    HInterID bigint primary key,
    HICMOBillNo varchar(50) not null default '',
    HSplitNo varchar(50) not null default '',
    HDate timestamp,
    HDeptID bigint not null default 0,
    HSourceID bigint not null default 0,
    HMaterID bigint not null default 0,
    HPlanQty float8 not null default 0,
    HDayPlanQty float8 not null default 0,
    HDayFinishQty float8 not null default 0,
    HReportQty float8 not null default 0,
    HBadQty float8 not null default 0,
    HRemark varchar(255) not null default '',
    HBeginDate timestamp,
    HEndDate timestamp,
    HICMOStatus int not null default 0);

-- a pause of a task (Sc_MESHang, DAL.ClsSc_WorkStopBill); the resume writes HEndDate of the newest one
create table if not exists Sc_ICMOPauseBillMain (
    HInterID bigint primary key,
    HSourceInterID bigint not null default 0,
    HICMOBillNo varchar(50) not null default '',
    HSplitNo varchar(50) not null default '',
    HBeginDate timestamp,
    HEndDate timestamp,
    HMaker varchar(50) not null default '');

create or replace view h_v_Sc_ProductionLineList as
select t.HInterID as hmainid, 0 as hsubid,
       case t.HICMOStatus when 1 then '生产中' when 2 then '挂起中' when 3 then '已完工' else '待开工' end as 状态,
       t.HDate as 日期, t.HICMOBillNo as 任务单号, t.HSplitNo as 拆分号, s.HName as 生产资源, d.HName as 生产车间,
       m.HNumber as 物料代码, m.HName as 物料名称, m.HModel as 规格型号, t.HPlanQty as 计划数量,
       t.HDayPlanQty as 当日计划, t.HDayFinishQty as 当日完工, t.HReportQty as 汇报数量, t.HBadQty as 不良数量,
       t.HBeginDate as 开工时间, t.HEndDate as 完工时间, t.HRemark as 备注,
       t.HDeptID as HDeptID, t.HSourceID as HSourceID, t.HMaterID as HMaterID
from Sc_ICMOBillStatus_Tmp t
left join Gy_Source s on s.HItemID = t.HSourceID
left join K3_Department d on d.HItemID = t.HDeptID
left join K3_Material m on m.HItemID = t.HMaterID;
