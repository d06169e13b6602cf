-- Database schema of the template store (SQL Server, T-SQL): template groups, templates and two
-- starting groups, since a template is saved into a group and nothing in the editor creates one.

CREATE TABLE TemplateGroup (
	tgr_Id          uniqueidentifier NOT NULL PRIMARY KEY,
	tgr_Name        nvarchar(100)    NOT NULL,
	tgr_Description nvarchar(2000)   NULL
);

CREATE TABLE Template (
	tem_Id          uniqueidentifier NOT NULL PRIMARY KEY,
	tem_grpID       uniqueidentifier NOT NULL REFERENCES TemplateGroup (tgr_Id),
	tem_Name        nvarchar(100)    NOT NULL,
	tem_Description nvarchar(2000)   NULL,
	tem_CreateDate  datetime         NOT NULL DEFAULT (getdate()),
	tem_ModifyDate  datetime         NOT NULL DEFAULT (getdate()),
	tem_Default     bit              NOT NULL DEFAULT (0),
	tem_Template    nvarchar(max)    NULL
);

INSERT INTO TemplateGroup (tgr_Id, tgr_Name, tgr_Description)
VALUES ('5B1A3C2E-7D4F-4A8B-9C1D-2E3F4A5B6C7D', N'Listy', N'Listy i pisma do klientów');

INSERT INTO TemplateGroup (tgr_Id, tgr_Name, tgr_Description)
VALUES ('8E2F4A6B-1C3D-4E5F-8A9B-0C1D2E3F4A5B', N'Umowy', N'Umowy i aneksy');
