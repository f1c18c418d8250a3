-- 标签打印的数据库（SQLite）：标签、打印纸张、打印配置和标准纸张，SysConnection 第一次使用时执行本脚本建库
-- 时间以 "yyyy-MM-dd HH:mm:ss" 文本保存

-- 标签：Content 为标签纸数据（PaperData）的 JSON
create table Print_Label(
    TenantId integer not null default 0,
    BranchId integer not null default 0,
    LabelId integer not null primary key,
    LabelName text not null,
    Content text,
    CreatorId integer,
    CreatorName text,
    CreateTime text,
    UpdatorId integer,
    UpdatorName text,
    UpdateTime text,
    unique(TenantId, LabelName)
);

-- 打印纸张（毫米）
create table Print_PrintPaper(
    TenantId integer not null default 0,
    BranchId integer not null default 0,
    ModuleCode text,
    PaperId integer not null primary key,
    PaperName text,
    Width integer,
    Height integer,
    IsStandard text default '0',
    CreatorId integer,
    CreatorName text,
    CreateTime text,
    UpdatorId integer,
    UpdatorName text,
    UpdateTime text
);

-- 打印配置：纸张（毫米，边距为 MarginData 的 JSON）及每页标签的排列
create table Print_PrintSetup(
    TenantId integer not null default 0,
    BranchId integer not null default 0,
    ModuleCode text,
    SetupId integer not null primary key,
    SetupName text,
    Paper_Width numeric,
    Paper_Height numeric,
    Paper_Margin text,
    Paper_Direction text,
    Label_LabelId integer,
    Label_RowCount integer,
    Label_RowSpace integer,
    Label_ColCount integer,
    Label_ColSpace integer,
    Label_ReverseAngle integer,
    CreatorId integer,
    CreatorName text,
    CreateTime text,
    UpdatorId integer,
    UpdatorName text,
    UpdateTime text
);

-- 标准纸张（毫米）
create table print_standardPaper(
    ModuleCode text,
    PaperId integer not null primary key,
    PaperName text,
    Width integer,
    Height integer,
    Description text
);

insert into print_standardPaper(ModuleCode, PaperId, PaperName, Width, Height, Description) values
    ('', 1, 'A4', 210, 297, 'ISO 216 A4'),
    ('', 2, 'A5', 148, 210, 'ISO 216 A5'),
    ('', 3, 'A6', 105, 148, 'ISO 216 A6'),
    ('', 4, 'B5', 176, 250, 'ISO 216 B5'),
    ('', 5, 'Letter', 216, 279, 'US Letter'),
    ('', 6, '标签 60×40', 60, 40, '卷装标签纸'),
    ('', 7, '标签 40×30', 40, 30, '卷装标签纸');
