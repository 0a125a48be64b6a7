-- K3 production BOMs (生产BOM, bill type 50): DAL.ClsGy_ICBomBill_K3, the K3 base data its lookups read, the lists,
-- the multi-level explorer and the BOM entry list.

-- the item's drawing number, property (K3_MaterType: 1 外购, 2 自制, 3 委外加工), item group and unit group
alter table K3_Material add column if not exists HPicNo varchar(80) not null default '';
alter table K3_Material add column if not exists HErpclsID bigint not null default 1;
alter table K3_Material add column if not exists HParentID bigint not null default 0;
alter table K3_Material add column if not exists HUnitGroupID bigint not null default 0;

create table if not exists K3_MaterType (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(80) not null default '');
insert into K3_MaterType (HItemID, HNumber, HName) values (1, '1', '外购'), (2, '2', '自制'), (3, '3', '委外加工')
on conflict do nothing;

-- BOM groups (a tree: HParentID 0 at the top)
create table if not exists K3_ICBOMGroup (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '',
    HParentID bigint not null default 0);

create table if not exists K3_Warehouse (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

create table if not exists K3_StockPlace (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '',
    HWhID bigint not null default 0);

create table if not exists K3_MaterGroup (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

create table if not exists K3_UnitGroup (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '',
    HUnitID bigint not null default 0);

-- 工艺流: the steps of a routing BOM (ClsGy_RoutingFlow_View)
create table if not exists Gy_RoutingFlow (
    HItemID bigint primary key,
    HNumber varchar(80) not null default '',
    HName varchar(255) not null default '');

-- the interface views of items and units (ClsIF_Material_View, ClsIF_Unit_View)
create or replace view IF_Material as
select m.HItemID, m.HNumber, m.HName, m.HModel, m.HUnitID, coalesce(u.HNumber, '') as HUnitNumber,
       coalesce(u.HName, '') as HUnitName, m.HUnitGroupID, m.HParentID, m.HPicNo, m.HErpclsID
from K3_Material m left join K3_Unit u on u.HItemID = m.HUnitID;

create or replace view IF_Unit as
select HItemID, HNumber, HName from K3_Unit;

create or replace view K3_UnitGroupUnit as
select g.HItemID, g.HNumber, g.HName, g.HUnitID, coalesce(u.HName, '') as HUnitName
from K3_UnitGroup g left join K3_Unit u on u.HItemID = g.HUnitID;

-- the BOM: header (the parent item) and lines (the components)
create table if not exists Gy_ICBomBill_K3 (
    like Xt_BaseBillMain including all,
    HRemark varchar(255) not null default '',
    HParentID bigint not null default 0,
    HVersion varchar(50) not null default '',
    HStatus varchar(50) not null default '',
    HPicNo varchar(80) not null default '',
    HMaterID bigint not null default 0,
    HMaterTypeID bigint not null default 0,
    HPropertyID bigint not null default 0,
    HUnitID bigint not null default 0,
    HQty float8 not null default 0,
    HProdRate real not null default 0,
    HJump varchar(50) not null default '');

create table if not exists Gy_ICBomBillSub_K3 (
    like Xt_BaseBillSub including all,
    HMaterID bigint not null default 0,
    HUnitID bigint not null default 0,
    HChildType varchar(50) not null default '',
    HQty float8 not null default 0,
    HRelQty float8 not null default 0,
    HWasteRate real not null default 0,
    HWhID bigint not null default 0,
    HSPID bigint not null default 0,
    HProcID bigint not null default 0,
    HRemark varchar(255) not null default '',
    HRemark2 varchar(255) not null default '',
    HRemark3 varchar(255) not null default '',
    HRemark4 varchar(255) not null default '',
    HCloseMan varchar(50) not null default '',
    HEntryCloseDate timestamp,
    HCloseType boolean not null default false);

insert into Gy_BillNoRule (HBillType, HBillName, HPrefix, HLength) values (50, '生产BOM', 'BOM', 6)
on conflict do nothing;

insert into Gy_UserRight (HUserName, HRightName)
select 'Administrator', r from unnest(array[
    'Gy_ICBomBill_K3', 'Gy_ICBomBill_K3_Edit', 'Gy_ICBomBill_K3_Check', 'Gy_ICBomBill_K3_Close', 'Gy_ICBomBill_K3_Delete']) r
on conflict do nothing;

-- the BOM of an item: the one in use first, else the latest not voided
create or replace function h_f_K3_ItemBomID(p_materid bigint) returns bigint as $$
    select b.HInterID from Gy_ICBomBill_K3 b where b.HMaterID = p_materid and b.HDeleteMan = ''
    order by case when b.HCloseMan <> '' then 0 else 1 end, b.HInterID desc limit 1;
$$ language sql stable;

-- 生产BOM单列表 (K3): a row per line
create or replace view h_v_K3_Gy_ICBomBillList as
select m.HInterID as hmainid, coalesce(s.HEntryID, 0) as hsubid, m.HBillNo as BOM单号, m.HDate::date as 日期,
       p.HNumber as 物料代码, p.HName as 物料名称, p.HModel as 规格型号, coalesce(g.HName, '') as BOM组别,
       m.HVersion as 版本号, c.HNumber as 子项代码, c.HName as 子项名称, c.HModel as 子项规格, u.HName as 单位,
       s.HQty as 用量, s.HWasteRate as 损耗率, w.HName as 仓库, s.HRemark as 备注,
       m.HMaker as 制单人, m.HChecker as 审核人, m.HCloseMan as 关闭人, m.HDeleteMan as 作废人, s.HMaterID as HMaterID
from Gy_ICBomBill_K3 m
left join Gy_ICBomBillSub_K3 s on s.HInterID = m.HInterID
left join K3_Material p on p.HItemID = m.HMaterID
left join K3_ICBOMGroup g on g.HItemID = m.HParentID
left join K3_Material c on c.HItemID = s.HMaterID
left join K3_Unit u on u.HItemID = s.HUnitID
left join K3_Warehouse w on w.HItemID = s.HWhID;

-- KD生产BOM: a row per BOM, its lines below
create or replace view h_v_Gy_ICBomBillQuery_K3 as
select m.HInterID as hmainid, 0 as hsubid, m.HBillNo as BOM单号, m.HDate::date as 日期,
       p.HNumber as 物料代码, p.HName as 物料名称, p.HModel as 规格型号, coalesce(u.HName, '') as 单位, m.HQty as 数量,
       coalesce(g.HName, '') as BOM组别, m.HVersion as 版本号, m.HStatus as 状态, m.HPicNo as 图号, m.HRemark as 备注,
       m.HMaker as 制单人, m.HChecker as 审核人, m.HCloseMan as 关闭人, m.HDeleteMan as 作废人, m.HMaterID as HMaterID
from Gy_ICBomBill_K3 m
left join K3_Material p on p.HItemID = m.HMaterID
left join K3_Unit u on u.HItemID = m.HUnitID
left join K3_ICBOMGroup g on g.HItemID = m.HParentID;

create or replace view h_v_Gy_ICBomBillQuerySub_K3 as
select s.HInterID as HMainID, s.HEntryID as hsubid, c.HNumber as 子项代码, c.HName as 子项名称, c.HModel as 子项规格,
       u.HName as 单位, s.HQty as 用量, s.HWasteRate as 损耗率, w.HName as 仓库, sp.HName as 仓位, s.HRemark as 备注,
       s.HMaterID as HMaterID
from Gy_ICBomBillSub_K3 s
left join K3_Material c on c.HItemID = s.HMaterID
left join K3_Unit u on u.HItemID = s.HUnitID
left join K3_Warehouse w on w.HItemID = s.HWhID
left join K3_StockPlace sp on sp.HItemID = s.HSPID;

-- the explorer's list of BOMs (by group or by search)
create or replace view h_v_K3_ICBomMainList as
select m.HInterID as hinterid, m.HBillNo as BOM编号, m.HMaterID as hitemid, p.HNumber as 产品代码, p.HName as 产品名称,
       p.HModel as 规格型号, m.HParentID as hparentid, case when m.HCloseMan <> '' then '使用' else '未使用' end as 状态,
       p.HPicNo as 图号
from Gy_ICBomBill_K3 m
left join K3_Material p on p.HItemID = m.HMaterID
where m.HDeleteMan = '';

-- the BOM groups under group p_key (0: the top ones)
create or replace function h_p_K3_BOMGroup(p_key bigint)
returns table (FKey bigint, FText varchar) as $$
    select g.HItemID, (g.HNumber || ' ' || g.HName)::varchar from K3_ICBOMGroup g where g.HParentID = p_key order by g.HNumber;
$$ language sql stable;

-- the top product of BOM p_bomid
create or replace function h_p_K3_ICBomBillMui_Top(p_bomid bigint)
returns table (hmaterid bigint, hsubid int, BOM单号 varchar, 物料代码 varchar, 物料名称 varchar, 规格型号 varchar,
               图号 varchar, 物料属性 varchar, 单位 varchar, 版本号 varchar) as $$
    select m.HMaterID, 0, m.HBillNo, p.HNumber, p.HName, p.HModel, p.HPicNo, coalesce(t.HName, ''), coalesce(u.HName, ''), m.HVersion
    from Gy_ICBomBill_K3 m
    left join K3_Material p on p.HItemID = m.HMaterID
    left join K3_MaterType t on t.HItemID = p.HErpclsID
    left join K3_Unit u on u.HItemID = m.HUnitID
    where m.HInterID = p_bomid;
$$ language sql stable;

-- every level under BOM p_bomid: each component, then the components of its own BOM; HStatus is the component's
-- BOM number ('' when it has none), HColor tints the self-made (蓝色) and subcontracted (粉色) parts
create or replace function h_p_K3_ICBomBillMuiList(p_bomid bigint)
returns table (hsubid int, 层次 int, 物料代码 varchar, 物料名称 varchar, 规格型号 varchar, 图号 varchar, 物料属性 varchar,
               单位 varchar, 用量 float8, 子项BOM varchar, HColor varchar, HStatus varchar, HMaterID bigint) as $$
    with recursive lv(lvl, bomid, entry, materid, unitid, qty, path) as (
        select 1, s.HInterID, s.HEntryID, s.HMaterID, s.HUnitID, s.HQty, array[s.HEntryID]
        from Gy_ICBomBillSub_K3 s where s.HInterID = p_bomid
        union all
        select lv.lvl + 1, s.HInterID, s.HEntryID, s.HMaterID, s.HUnitID, s.HQty, lv.path || s.HEntryID
        from lv join Gy_ICBomBillSub_K3 s on s.HInterID = h_f_K3_ItemBomID(lv.materid)
        where lv.lvl < 20)
    select (row_number() over (order by lv.path))::int, lv.lvl, p.HNumber, p.HName, p.HModel, p.HPicNo, coalesce(t.HName, ''),
           coalesce(u.HName, ''), lv.qty, coalesce(b.HBillNo, ''),
           (case p.HErpclsID when 2 then '蓝色' when 3 then '粉色' else '' end)::varchar, coalesce(b.HBillNo, ''), lv.materid
    from lv
    left join K3_Material p on p.HItemID = lv.materid
    left join K3_MaterType t on t.HItemID = p.HErpclsID
    left join K3_Unit u on u.HItemID = lv.unitid
    left join Gy_ICBomBill_K3 b on b.HInterID = h_f_K3_ItemBomID(lv.materid)
    order by lv.path;
$$ language sql stable;

-- the first BOM whose product matches the code, name, model and drawing number given (each '' for any)
create or replace function h_p_K3_Sc_GetBomIDByInfo(p_number varchar, p_name varchar, p_model varchar, p_picno varchar)
returns table (HBomID bigint) as $$
    select l.hinterid from h_v_K3_ICBomMainList l
    where l.产品代码 like '%' || p_number || '%' and l.产品名称 like '%' || p_name || '%'
      and l.规格型号 like '%' || p_model || '%' and l.图号 like '%' || p_picno || '%'
    order by l.产品代码, l.hinterid desc limit 1;
$$ language sql stable;

-- the entries of BOM p_bomid (0: of every BOM); HStatus is the component's BOM number ('' when it has none)
create or replace function h_p_Sc_BOMEntryList(p_bomid bigint)
returns table (hmainid bigint, hsubid int, BOM单号 varchar, 产品代码 varchar, 产品名称 varchar, 物料代码 varchar,
               物料名称 varchar, 规格型号 varchar, 属性 varchar, 单位 varchar, 用量 float8, HStatus varchar, HMaterID bigint) as $$
    select m.HInterID, s.HEntryID, m.HBillNo, pp.HNumber, pp.HName, p.HNumber, p.HName, p.HModel, coalesce(t.HName, ''),
           coalesce(u.HName, ''), s.HQty, coalesce(b.HBillNo, ''), s.HMaterID
    from Gy_ICBomBill_K3 m
    join Gy_ICBomBillSub_K3 s on s.HInterID = m.HInterID
    left join K3_Material pp on pp.HItemID = m.HMaterID
    left join K3_Material p on p.HItemID = s.HMaterID
    left join K3_MaterType t on t.HItemID = p.HErpclsID
    left join K3_Unit u on u.HItemID = s.HUnitID
    left join Gy_ICBomBill_K3 b on b.HInterID = h_f_K3_ItemBomID(s.HMaterID)
    where p_bomid = 0 or m.HInterID = p_bomid
    order by m.HBillNo, s.HEntryID;
$$ language sql stable;

-- the routing flows a routing BOM offers
insert into Gy_RoutingFlow (HItemID, HNumber, HName) values (1, 'GY01', '下料'), (2, 'GY02', '加工'), (3, 'GY03', '装配')
on conflict do nothing;
