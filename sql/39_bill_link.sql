-- the links between bills, a row per line with a source (BLL.ClsPub_BLL.UpBillShow, 下查): the bills of the module
-- whose lines carry a source bill
create or replace view h_v_BillLink as
select 3613 as HBillType, m.HInterID, m.HBillNo, s.HSourceBillType, s.HSourceInterID, s.HSourceBillNo
from MI_EquipmentBillMain m join MI_EquipmentBillSub s on s.HInterID = m.HInterID
union all
select 3610, m.HInterID, m.HBillNo, s.HSourceBillType, s.HSourceInterID, s.HSourceBillNo
from MI_SIPBillMain m join MI_SIPBillSub s on s.HInterID = m.HInterID
union all
select 3611, m.HInterID, m.HBillNo, s.HSourceBillType, s.HSourceInterID, s.HSourceBillNo
from MI_SOPBillMain m join MI_SOPBillSub s on s.HInterID = m.HInterID
union all
select 3612, m.HInterID, m.HBillNo, s.HSourceBillType, s.HSourceInterID, s.HSourceBillNo
from MI_WorkProceBillMain m join MI_WorkProceBillSub s on s.HInterID = m.HInterID
union all
select 3614, m.HInterID, m.HBillNo, s.HSourceBillType, s.HSourceInterID, s.HSourceBillNo
from MI_WorkToolBillMain m join MI_WorkToolBillSub s on s.HInterID = m.HInterID
union all
select 87, m.HInterID, m.HBillNo, s.HSourceBillType, s.HSourceInterID, s.HSourceBillNo
from Sc_PPOrderBillMain_K3 m join Sc_PPOrderBillSub_K3 s on s.HInterID = m.HInterID;
