-- Stand-in application server's database: the tables the TemplateDatabase, Popedom and
-- DataSelect calls read and write, with sample data for every job. Loading it resets the data.
drop schema if exists public cascade;
create schema public;

create function isnull(anycompatible, anycompatible) returns anycompatible
    language sql immutable as 'select coalesce($1, $2)';

create table MenuTemplate (Guid text primary key, Name text not null unique);

create table MenuTopClass (Guid text primary key, Code text not null, Name text not null, HelpCode text,
    OrderIndex int default 0, IsVisible boolean default true, IsSystem boolean default false, Notes text);
create table MenuSubSystem (like MenuTopClass including all, MenuTopClassGuid text not null);
create table MenuSubFunction (like MenuTopClass including all, ParentGuid text not null,
    ExePath text, ReportGuid text, RightModelGuid text);

-- Every menu entry with its level (sub-functions under a sub-system are level 3, under those level 4).
create view MenuEntry as
    select Guid, Code, Name, HelpCode, OrderIndex, IsVisible, IsSystem, Notes, 1 as MenuLevel, null as ParentGuid from MenuTopClass
    union all select Guid, Code, Name, HelpCode, OrderIndex, IsVisible, IsSystem, Notes, 2, MenuTopClassGuid from MenuSubSystem
    union all select f.Guid, f.Code, f.Name, f.HelpCode, f.OrderIndex, f.IsVisible, f.IsSystem, f.Notes,
        case when s.Guid is null then 4 else 3 end, f.ParentGuid
        from MenuSubFunction f left join MenuSubSystem s on s.Guid = f.ParentGuid;

create table MenuTemplateDetail (Guid text primary key default gen_random_uuid()::text, MenuTemplateGuid text not null,
    MenuGuid text not null, MenuLevel int, Name text, HelpCode text, OrderIndex int, IsVisible boolean, Notes text);

create table Operators (Guid text primary key, Code text, Name text);
create table OperatorGroup (Guid text primary key, Code text, Name text);
create table MenuTemplateRights (Guid text primary key, MenuTemplateGuid text, OperatorGuid text, IsDefault boolean, IsSystem boolean);
create table MenuTemplateRightGroup (Guid text primary key, MenuTemplateGuid text, OperatorGroupGuid text, IsDefault boolean, IsSystem boolean);
create table MenuTemplateIP (Guid text primary key, MenuTemplateGuid text not null, IP text not null);
create table Report (Guid text primary key, Code text, Name text);
create table RightModelRight (RightModelGuid text, RightName text, OrderIndex int, primary key (RightModelGuid, RightName));
create table OperatorRight (OperatorGuid text, RightModelGuid text, RightName text, IsGranted boolean not null,
    primary key (OperatorGuid, RightModelGuid, RightName));

insert into MenuTemplate values ('T001', '默认模板'), ('T002', '采购模板');

insert into MenuTopClass values
    ('0016', '01', '采购管理', 'CGGL', 0, true, true, ''),
    ('0017', '02', '销售管理', 'XSGL', 2, true, true, ''),
    ('0018', '03', '系统管理', 'XTGL', 3, true, true, ''),
    ('0019', 'U04', '常用功能', 'CYGN', 4, true, false, '');
insert into MenuSubSystem values
    ('000077', '0101', '采购订单', 'CGDD', 0, true, true, '', '0016'),
    ('000078', '0102', '采购入库', 'CGRK', 2, true, true, '', '0016'),
    ('000079', '0103', '采购退货', 'CGTH', 3, true, true, '', '0016'),
    ('000080', 'U0104', '采购分析', 'CGFX', 4, true, false, '', '0016'),
    ('000081', '0201', '销售订单', 'XSDD', 1, true, true, '', '0017'),
    ('000082', '0301', '系统设置', 'XTSZ', 1, true, true, '', '0018');
insert into MenuSubFunction values
    ('F001', '010101', '订单录入', 'DDLR', 0, true, true, '', '000077', null, null, null),
    ('F002', '010102', '订单查询', 'DDCX', 2, true, true, '', '000077', null, null, null),
    ('F003', 'U010103', '订单审批', 'DDSP', 3, true, false, '', '000077', null, null, null),
    ('F004', '010201', '入库单', 'RKD', 1, true, true, '', '000078', null, null, null),
    ('F005', '030101', '菜单设置', 'CDSZ', 1, true, true, '', '000082', null, null, null),
    ('F006', 'U010401', '供应商分析', 'GYSFX', 1, true, false, '', '000080', null, null, null),
    ('F101', '01010101', '新增订单', 'XZDD', 0, true, true, '', 'F001', 'Purchase.exe', 'R001', 'RM-PURCHASE'),
    ('F102', '01010102', '订单打印', 'DDDY', 2, true, true, '', 'F001', 'Purchase.exe', 'R002', null),
    ('F103', 'U01010103', '订单导出', 'DDDC', 3, true, false, '', 'F001', 'Export.exe', null, null),
    ('F104', 'U01040101', '供应商排名', 'GYSPM', 1, true, false, '', 'F006', 'Analysis.exe', null, null),
    ('F201', '03010101', '主控台编辑器', 'ZKTBJQ', 1, true, true, '', 'F005', 'ERP.Win.TemplateDefination.exe', null, 'RM-TEMPLATE');

-- 默认模板 holds every entry, 采购模板 only the standard (system) ones.
insert into MenuTemplateDetail select 'T001-' || Guid, 'T001', Guid, MenuLevel, Name, HelpCode, OrderIndex, IsVisible, Notes from MenuEntry;
insert into MenuTemplateDetail select 'T002-' || Guid, 'T002', Guid, MenuLevel, Name, HelpCode, OrderIndex, IsVisible, Notes from MenuEntry where IsSystem;

insert into Operators values ('OP001', 'admin', '管理员'), ('OP002', 'zhangsan', '张三'), ('OP003', 'lisi', '李四');
insert into OperatorGroup values ('G001', '01', '采购组'), ('G002', '02', '销售组');
insert into MenuTemplateRights values ('MTR001', 'T001', 'OP001', false, false);
insert into MenuTemplateRightGroup values ('MTG001', 'T002', 'G001', false, false);
insert into MenuTemplateIP values ('IP001', 'T001', '127.0.0.1');
insert into Report values ('R001', 'BB001', '采购订单报表'), ('R002', 'BB002', '采购入库报表'), ('R003', 'BB003', '销售日报表');
insert into RightModelRight values
    ('RM-TEMPLATE', '新增', 1), ('RM-TEMPLATE', '修改', 2), ('RM-TEMPLATE', '删除', 3), ('RM-TEMPLATE', '授权查看', 4),
    ('RM-TEMPLATE', '授权', 5), ('RM-TEMPLATE', '反授权', 6), ('RM-TEMPLATE', '恢复', 7), ('RM-TEMPLATE', '新增模板', 8),
    ('RM-PURCHASE', '新增', 1), ('RM-PURCHASE', '审核', 2);
