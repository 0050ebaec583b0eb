-- DbModelCore.sql
-- Database schema behind the EF6 model DbModelCore (DbModelCore.Context.cs, namespace evteRia.ORM).
-- One CREATE TABLE per table class (24), then one CREATE VIEW per view class (12).
-- Column names, types, lengths and NOT NULL follow the ORM class properties.
-- Plain T-SQL kept to what SQL Server and SQLite both accept: every statement ends with a
-- semicolon and is meant to be run one statement at a time (SQL Server wants each CREATE VIEW
-- alone in its batch), no batch separators, no session options, no constraints besides the id keys
-- and the unique username of RBACUser (UserService.Save reports a taken username from its error).
-- Comments in this file contain no semicolons, so splitting on the semicolon is safe.

-- =====================================================================
-- Tables
-- =====================================================================

CREATE TABLE [BASEInOutList] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    listno NVARCHAR(50) NOT NULL,
    createtime DATETIME NULL,
    typename NVARCHAR(50) NOT NULL,
    status INT NOT NULL,
    remark NVARCHAR(50) NULL,
    islots INT NOT NULL
);

CREATE TABLE [BASEInOutListDetail] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    inoutlistid INT NOT NULL,
    placeid INT NULL,
    materialid INT NOT NULL,
    isfinish INT NULL
);

CREATE TABLE [BASEInputMaterial] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    status NVARCHAR(50) NULL,
    code NVARCHAR(50) NULL,
    name NVARCHAR(50) NULL,
    typename NVARCHAR(50) NULL,
    cuttingtype NVARCHAR(50) NULL,
    listno NVARCHAR(50) NULL,
    classificationsociety NVARCHAR(50) NULL,
    serialno NVARCHAR(50) NULL,
    thick NVARCHAR(50) NULL,
    wide NVARCHAR(50) NULL,
    length NVARCHAR(50) NULL
);

CREATE TABLE [BASEMaterial] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    name NVARCHAR(50) NOT NULL,
    code NVARCHAR(50) NOT NULL,
    version NVARCHAR(50) NULL,
    status INT NOT NULL,
    typeid INT NOT NULL,
    guaranteeperiod NVARCHAR(50) NULL,
    unit NVARCHAR(50) NULL,
    remark NVARCHAR(100) NULL,
    description NVARCHAR(100) NULL,
    cost DECIMAL(10,2) NOT NULL,
    classificationsociety NVARCHAR(20) NULL,
    serialno NVARCHAR(50) NULL,
    verticalposition NVARCHAR(50) NULL,
    weight NVARCHAR(50) NULL,
    issueprojectno NVARCHAR(50) NULL,
    procurementprojectno NVARCHAR(50) NULL,
    cuttingtype NVARCHAR(50) NULL,
    pageno NVARCHAR(50) NULL,
    thick NVARCHAR(50) NULL,
    wide NVARCHAR(50) NULL,
    length NVARCHAR(50) NULL,
    markingpen NVARCHAR(50) NULL,
    laneseparation NVARCHAR(50) NULL
);

CREATE TABLE [BASEMaterialType] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    name NVARCHAR(50) NOT NULL,
    remark NVARCHAR(100) NULL,
    type INT NOT NULL
);

CREATE TABLE [BASEMaterialVoidLabel] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    materialid INT NOT NULL,
    voidlabel INT NOT NULL,
    quantity INT NOT NULL,
    type INT NOT NULL,
    remark NVARCHAR(50) NULL,
    orderid INT NOT NULL
);

CREATE TABLE [BASEPlace] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    code NVARCHAR(50) NOT NULL,
    typeid INT NOT NULL,
    [row] INT NOT NULL,
    col INT NOT NULL,
    layer INT NOT NULL,
    width DECIMAL(10,2) NOT NULL,
    length DECIMAL(10,2) NOT NULL,
    height DECIMAL(10,2) NOT NULL,
    maxweight DECIMAL(10,2) NOT NULL,
    heightlevel INT NOT NULL,
    posx INT NOT NULL,
    posy INT NOT NULL,
    posz INT NOT NULL,
    status INT NOT NULL,
    islock INT NOT NULL,
    isexecute INT NOT NULL
);

CREATE TABLE [BASEPlaceMaterial] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    placeid INT NOT NULL,
    materialid INT NOT NULL,
    createtime DATETIME NULL,
    updatetime DATETIME NULL
);

CREATE TABLE [BASEPlaceType] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    name NVARCHAR(50) NOT NULL,
    remark NVARCHAR(100) NULL,
    ip NVARCHAR(50) NULL,
    point NVARCHAR(50) NULL
);

CREATE TABLE [BASEPlaceVoidLabel] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    placeid INT NOT NULL,
    voidlabel INT NOT NULL,
    type INT NOT NULL,
    createtime DATETIME NOT NULL,
    updatetime DATETIME NOT NULL
);

CREATE TABLE [CheckPlan] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    planno NVARCHAR(50) NOT NULL,
    begintime DATETIME NOT NULL,
    endtime DATETIME NOT NULL,
    updatetime DATETIME NULL,
    typename NVARCHAR(50) NULL,
    status INT NULL,
    remark NVARCHAR(50) NULL
);

CREATE TABLE [CheckPlanMaterialPlace] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    planid INT NOT NULL,
    placeid INT NOT NULL,
    materialid INT NOT NULL,
    quantity INT NULL,
    checkplaceid INT NULL,
    checkmaterialid INT NULL
);

CREATE TABLE [DEVEquipment] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    equipid NVARCHAR(50) NOT NULL,
    equipname NVARCHAR(50) NULL,
    serverip NVARCHAR(50) NULL,
    serverport NVARCHAR(50) NULL,
    localip NVARCHAR(50) NULL,
    localport NVARCHAR(50) NULL,
    typeid INT NOT NULL,
    area NVARCHAR(50) NULL,
    status INT NOT NULL,
    displayname NVARCHAR(50) NULL
);

CREATE TABLE [DEVEquipmentType] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    name NVARCHAR(50) NOT NULL,
    remark NVARCHAR(100) NULL
);

CREATE TABLE [RBACContent] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    name NVARCHAR(50) NOT NULL,
    remark NVARCHAR(50) NULL,
    url NVARCHAR(500) NOT NULL,
    parentid INT NOT NULL,
    type INT NOT NULL,
    contentindex INT NOT NULL,
    image NVARCHAR(500) NULL
);

CREATE TABLE [RBACMacAuth] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    macaddress NVARCHAR(200) NULL,
    contentcode NVARCHAR(200) NULL,
    authvalue INT NOT NULL,
    contentname NVARCHAR(200) NULL,
    contentid INT NOT NULL,
    macuserid INT NOT NULL
);

CREATE TABLE [RBACMacUser] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    macaddress NVARCHAR(200) NOT NULL,
    remark NVARCHAR(200) NULL
);

-- rolename is mapped with IsUnicode(false) in OnModelCreating, hence VARCHAR
CREATE TABLE [RBACRole] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    rolename VARCHAR(50) NOT NULL,
    remark NVARCHAR(200) NULL,
    createtime DATETIME NOT NULL,
    createperson NVARCHAR(50) NOT NULL
);

CREATE TABLE [RBACRoleContent] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    roleid INT NOT NULL,
    contentid INT NOT NULL,
    value INT NOT NULL
);

CREATE TABLE [RBACRoleUser] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    userid INT NOT NULL,
    roleid INT NOT NULL
);

CREATE TABLE [RBACUser] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    username NVARCHAR(50) NOT NULL,
    password NVARCHAR(50) NOT NULL,
    name NVARCHAR(50) NOT NULL,
    workno NVARCHAR(50) NOT NULL,
    position NVARCHAR(50) NULL,
    photo NVARCHAR(200) NULL,
    tel NVARCHAR(50) NULL,
    status INT NOT NULL,
    label INT NOT NULL
);

CREATE UNIQUE INDEX [IX_RBACUser_username] ON [RBACUser] (username);

CREATE TABLE [TASKDeviceRunningMode] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    mode INT NOT NULL,
    equipmentid INT NULL,
    equipmentname NVARCHAR(255) NULL,
    updatetime DATETIME NOT NULL
);

CREATE TABLE [TASKMainTask] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    syscode NVARCHAR(20) NOT NULL,
    taskno NVARCHAR(50) NOT NULL,
    sendtime DATETIME NOT NULL,
    sourceplace NVARCHAR(50) NULL,
    toplace NVARCHAR(50) NULL,
    processcardnumber NVARCHAR(100) NULL,
    materialcode NVARCHAR(100) NULL,
    quantity INT NOT NULL,
    tasktype INT NOT NULL,
    status INT NOT NULL,
    decompositiontime DATETIME NOT NULL,
    wipstatus INT NOT NULL,
    decompositiontimes INT NOT NULL,
    packageno NVARCHAR(100) NULL,
    islots INT NOT NULL,
    priority INT NOT NULL
);

CREATE TABLE [TASKPartTask] (
    id INT IDENTITY(1,1) PRIMARY KEY,
    type INT NOT NULL,
    maintaskid INT NOT NULL,
    executionsequence INT NOT NULL,
    sourceplace NVARCHAR(50) NULL,
    toplace NVARCHAR(50) NULL,
    sourceposx INT NOT NULL,
    sourceposy INT NOT NULL,
    sourceposz INT NOT NULL,
    status INT NULL,
    updatetime DATETIME NOT NULL,
    createtime DATETIME NOT NULL,
    equipid INT NOT NULL,
    equipnode NVARCHAR(50) NULL,
    iscurrent INT NOT NULL,
    voidlabel INT NOT NULL,
    priority INT NOT NULL,
    ismovetask INT NOT NULL,
    ishandled INT NOT NULL,
    taskprocessstatus INT NOT NULL,
    isreleased INT NOT NULL,
    isfinished INT NOT NULL,
    processcardnumber NVARCHAR(100) NULL,
    packageno NVARCHAR(100) NULL,
    materialcode NVARCHAR(100) NULL,
    quantity INT NOT NULL,
    sourceplaceid INT NOT NULL,
    toplaceid INT NOT NULL,
    fromport NVARCHAR(50) NULL,
    toport NVARCHAR(50) NULL,
    equipname NVARCHAR(50) NULL,
    toposx INT NOT NULL,
    toposy INT NOT NULL,
    toposz INT NOT NULL,
    syscode NVARCHAR(20) NOT NULL,
    taskno NVARCHAR(50) NULL,
    maintasktype INT NOT NULL,
    targetplaceid INT NOT NULL,
    finishtimes INT NOT NULL,
    handletimes INT NOT NULL,
    nextnode INT NOT NULL,
    islots INT NOT NULL
);

-- =====================================================================
-- Views (a view used by another view comes first)
-- =====================================================================

-- A material with its material type. materialtype is the material type id (BASEMaterial.typeid),
-- as MaterialViewService.ImportExcel uses it.
CREATE VIEW [BASEMaterialView] AS
SELECT
    m.id AS id,
    m.name AS name,
    m.code AS code,
    m.version AS version,
    m.status AS status,
    m.guaranteeperiod AS guaranteeperiod,
    m.unit AS unit,
    m.remark AS remark,
    m.description AS description,
    m.cost AS cost,
    m.classificationsociety AS classificationsociety,
    m.serialno AS serialno,
    m.verticalposition AS verticalposition,
    m.weight AS weight,
    m.issueprojectno AS issueprojectno,
    m.procurementprojectno AS procurementprojectno,
    m.cuttingtype AS cuttingtype,
    m.pageno AS pageno,
    m.thick AS thick,
    m.wide AS wide,
    m.markingpen AS markingpen,
    m.laneseparation AS laneseparation,
    m.length AS length,
    mt.remark AS typeremark,
    mt.name AS typename,
    m.typeid AS materialtype
FROM BASEMaterial m
LEFT JOIN BASEMaterialType mt ON mt.id = m.typeid;

-- A material type with reflabel = number of materials of that type.
CREATE VIEW [BASEMaterialTypeView] AS
SELECT
    t.id AS id,
    t.name AS name,
    t.remark AS remark,
    t.type AS type,
    (SELECT COUNT(*) FROM BASEMaterial m WHERE m.typeid = t.id) AS reflabel
FROM BASEMaterialType t;

-- A place type with reflabel = number of places of that type (PlaceTypeViewEntity: 货位数量).
CREATE VIEW [BASEPlaceTypeView] AS
SELECT
    t.id AS id,
    t.name AS name,
    t.remark AS remark,
    t.ip AS ip,
    t.point AS point,
    (SELECT COUNT(*) FROM BASEPlace p WHERE p.typeid = t.id) AS reflabel
FROM BASEPlaceType t;

-- An equipment type with reflabel = number of equipments of that type.
CREATE VIEW [DEVEquipmentTypeView] AS
SELECT
    t.name AS name,
    t.remark AS remark,
    (SELECT COUNT(*) FROM DEVEquipment e WHERE e.typeid = t.id) AS reflabel,
    t.id AS id
FROM DEVEquipmentType t;

-- An equipment with its type name and remark.
CREATE VIEW [DEVEquipmentView] AS
SELECT
    e.id AS id,
    e.equipid AS equipid,
    e.equipname AS equipname,
    e.serverip AS serverip,
    e.serverport AS serverport,
    e.localip AS localip,
    e.localport AS localport,
    e.typeid AS typeid,
    e.area AS area,
    e.status AS status,
    e.displayname AS displayname,
    t.name AS typename,
    t.remark AS typeremark
FROM DEVEquipment e
LEFT JOIN DEVEquipmentType t ON t.id = e.typeid;

-- A place with its place type (name, remark, ip, point) and its void label (BASEPlaceVoidLabel).
CREATE VIEW [BASEPlaceView] AS
SELECT
    p.id AS id,
    pt.name AS placetypename,
    pt.remark AS placetyperemark,
    p.code AS code,
    p.typeid AS typeid,
    p.[row] AS [row],
    p.col AS col,
    p.layer AS layer,
    p.width AS width,
    p.length AS length,
    p.height AS height,
    p.maxweight AS maxweight,
    p.heightlevel AS heightlevel,
    p.posx AS posx,
    p.posy AS posy,
    p.posz AS posz,
    p.status AS status,
    p.islock AS islock,
    p.isexecute AS isexecute,
    (SELECT MAX(v.voidlabel) FROM BASEPlaceVoidLabel v WHERE v.placeid = p.id) AS voidlabel,
    pt.ip AS ip,
    pt.point AS point
FROM BASEPlace p
LEFT JOIN BASEPlaceType pt ON pt.id = p.typeid;

-- Free storage places: typeid 4 (普通库位), status 0 (empty), not locked (islock 0 or NULL).
CREATE VIEW [BASEEmptyPlaceView] AS
SELECT
    p.id AS id,
    pt.name AS placetypename,
    pt.remark AS placetyperemark,
    p.code AS code,
    p.typeid AS typeid,
    p.[row] AS [row],
    p.col AS col,
    p.layer AS layer,
    p.width AS width,
    p.length AS length,
    p.height AS height,
    p.maxweight AS maxweight,
    p.heightlevel AS heightlevel,
    p.posx AS posx,
    p.posy AS posy,
    p.posz AS posz,
    p.status AS status,
    COALESCE(p.islock, 0) AS islock,
    p.isexecute AS isexecute,
    (SELECT MAX(v.voidlabel) FROM BASEPlaceVoidLabel v WHERE v.placeid = p.id) AS voidlabel
FROM BASEPlace p
LEFT JOIN BASEPlaceType pt ON pt.id = p.typeid
WHERE p.typeid = 4
  AND p.status = 0
  AND COALESCE(p.islock, 0) = 0;

-- One stock row (BASEPlaceMaterial, its id) with its place, place type and material.
-- status / islock / isexecute are the place's, materialstatus is the material's,
-- name / description / remark / typename / typeremark are the material's (as in
-- PlaceMaterialViewService.GetPlacePreview), placetypeid / ip / point describe the place type.
CREATE VIEW [BASEPlaceMaterialView] AS
SELECT
    pm.id AS id,
    pm.createtime AS createtime,
    pm.updatetime AS updatetime,
    p.code AS placecode,
    p.status AS status,
    p.islock AS islock,
    p.isexecute AS isexecute,
    pt.name AS placetypename,
    pt.remark AS placetyperemark,
    mv.name AS name,
    mv.code AS materialcode,
    mv.description AS description,
    mv.typeremark AS typeremark,
    mv.typename AS typename,
    mv.status AS materialstatus,
    pm.placeid AS placeid,
    pm.materialid AS materialid,
    mv.remark AS remark,
    p.layer AS layer,
    p.col AS col,
    p.[row] AS [row],
    p.typeid AS placetypeid,
    pt.ip AS ip,
    pt.point AS point,
    mv.version AS version,
    mv.classificationsociety AS classificationsociety,
    mv.serialno AS serialno,
    mv.verticalposition AS verticalposition,
    mv.weight AS weight,
    mv.issueprojectno AS issueprojectno,
    mv.procurementprojectno AS procurementprojectno,
    mv.cuttingtype AS cuttingtype,
    mv.pageno AS pageno,
    mv.thick AS thick,
    mv.wide AS wide,
    mv.markingpen AS markingpen,
    mv.laneseparation AS laneseparation,
    mv.length AS length,
    mv.materialtype AS materialtype
FROM BASEPlaceMaterial pm
LEFT JOIN BASEPlace p ON p.id = pm.placeid
LEFT JOIN BASEPlaceType pt ON pt.id = p.typeid
LEFT JOIN BASEMaterialView mv ON mv.id = pm.materialid;

-- One in/out list detail row with its list (listno, createtime, typename, status, remark, islots),
-- its place (placecode, placestatus, islock, isexecute) and its material.
-- isfinish is a non-nullable key in the class, so a NULL isfinish reads as 0 (not finished).
CREATE VIEW [BASEInOutListDetailView] AS
SELECT
    d.id AS id,
    d.inoutlistid AS inoutlistid,
    d.placeid AS placeid,
    d.materialid AS materialid,
    l.listno AS listno,
    l.createtime AS createtime,
    l.typename AS typename,
    l.status AS status,
    l.remark AS remark,
    p.code AS placecode,
    p.status AS placestatus,
    p.islock AS islock,
    p.isexecute AS isexecute,
    m.classificationsociety AS classificationsociety,
    m.code AS materialcode,
    m.serialno AS serialno,
    m.thick AS thick,
    m.wide AS wide,
    m.length AS length,
    l.islots AS islots,
    COALESCE(d.isfinish, 0) AS isfinish
FROM BASEInOutListDetail d
LEFT JOIN BASEInOutList l ON l.id = d.inoutlistid
LEFT JOIN BASEPlace p ON p.id = d.placeid
LEFT JOIN BASEMaterial m ON m.id = d.materialid;

-- One check plan detail row (CheckPlanMaterialPlace, its id) with its plan (planno, begintime,
-- endtime, updatetime, planstatus, typename, remark), the planned place and material, and the
-- place and material actually found at check time (checkplacecode, checkmaterialcode).
-- quantity is the detail row's quantity.
CREATE VIEW [CheckPlanView] AS
SELECT
    d.id AS id,
    d.placeid AS placeid,
    d.materialid AS materialid,
    d.planid AS planid,
    d.quantity AS quantity,
    c.planno AS planno,
    c.begintime AS begintime,
    c.endtime AS endtime,
    c.updatetime AS updatetime,
    c.status AS planstatus,
    c.remark AS remark,
    p.status AS placestatus,
    c.typename AS typename,
    p.code AS placecode,
    m.code AS materialcode,
    d.checkplaceid AS checkplaceid,
    d.checkmaterialid AS checkmaterialid,
    cm.code AS checkmaterialcode,
    cp.code AS checkplacecode,
    m.classificationsociety AS classificationsociety,
    m.serialno AS serialno,
    m.thick AS thick,
    m.wide AS wide,
    m.length AS length
FROM CheckPlanMaterialPlace d
LEFT JOIN CheckPlan c ON c.id = d.planid
LEFT JOIN BASEPlace p ON p.id = d.placeid
LEFT JOIN BASEMaterial m ON m.id = d.materialid
LEFT JOIN BASEPlace cp ON cp.id = d.checkplaceid
LEFT JOIN BASEMaterial cm ON cm.id = d.checkmaterialid;

-- A main task with the name and type name of its material (matched on material code) and
-- the place type names of its source and target places (matched on place code).
CREATE VIEW [TASKMainTaskView] AS
SELECT
    t.id AS id,
    t.syscode AS syscode,
    t.taskno AS taskno,
    t.sendtime AS sendtime,
    t.sourceplace AS sourceplace,
    t.toplace AS toplace,
    t.processcardnumber AS processcardnumber,
    t.materialcode AS materialcode,
    t.quantity AS quantity,
    t.tasktype AS tasktype,
    t.status AS status,
    t.decompositiontime AS decompositiontime,
    t.wipstatus AS wipstatus,
    t.decompositiontimes AS decompositiontimes,
    t.packageno AS packageno,
    t.priority AS priority,
    m.name AS materialname,
    mt.name AS materialtypename,
    tpt.name AS toplacetypename,
    spt.name AS sourceplacetypename,
    t.islots AS islots
FROM TASKMainTask t
LEFT JOIN BASEMaterial m ON m.code = t.materialcode
LEFT JOIN BASEMaterialType mt ON mt.id = m.typeid
LEFT JOIN BASEPlace sp ON sp.code = t.sourceplace
LEFT JOIN BASEPlaceType spt ON spt.id = sp.typeid
LEFT JOIN BASEPlace tp ON tp.code = t.toplace
LEFT JOIN BASEPlaceType tpt ON tpt.id = tp.typeid;

-- A part task with the state of its target place and its equipment name.
-- The place columns (placetypename, islock, placestatus, isexecute) describe the TARGET place
-- (TASKPartTask.toplaceid, the place named by the toplace column): the task moves goods into it,
-- so its lock / execute / occupied state is what decides whether the task can run.
-- Nothing in the code reads these columns, so this choice is a judgement, not a finding.
-- equipname is the task's own equipname column (TASKPartTask.equipid is an int while
-- DEVEquipment.equipid is a string code, so there is no reliable join to DEVEquipment).
-- status, islock, placestatus and isexecute are non-nullable int in TASKPartTaskView, so NULLs
-- (task status NULL, or target place missing) are read as 0.
CREATE VIEW [TASKPartTaskView] AS
SELECT
    t.id AS id,
    t.executionsequence AS executionsequence,
    t.sourceplace AS sourceplace,
    t.toplace AS toplace,
    COALESCE(t.status, 0) AS status,
    t.updatetime AS updatetime,
    t.createtime AS createtime,
    t.iscurrent AS iscurrent,
    t.priority AS priority,
    t.ismovetask AS ismovetask,
    t.ishandled AS ishandled,
    t.isreleased AS isreleased,
    t.isfinished AS isfinished,
    t.processcardnumber AS processcardnumber,
    t.materialcode AS materialcode,
    t.packageno AS packageno,
    t.equipname AS equipname,
    t.taskno AS taskno,
    t.syscode AS syscode,
    t.maintasktype AS maintasktype,
    t.finishtimes AS finishtimes,
    t.handletimes AS handletimes,
    t.nextnode AS nextnode,
    pt.name AS placetypename,
    COALESCE(p.islock, 0) AS islock,
    COALESCE(p.status, 0) AS placestatus,
    COALESCE(p.isexecute, 0) AS isexecute,
    t.islots AS islots
FROM TASKPartTask t
LEFT JOIN BASEPlace p ON p.id = t.toplaceid
LEFT JOIN BASEPlaceType pt ON pt.id = p.typeid;
