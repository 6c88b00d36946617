-- The hostel module's PostgreSQL schema. Names are lower case; the pages read them as
-- "HostelName" and the like, which DataRow finds whatever the case.

-- == Owned by other modules of the college system (sample rows in sample.sql) ==
CREATE TABLE courses (courseid serial PRIMARY KEY, coursename varchar(50) NOT NULL);
CREATE TABLE branches (branchid serial PRIMARY KEY, courseid int NOT NULL REFERENCES courses, branchname varchar(50) NOT NULL);
CREATE TABLE semesters (semesterid serial PRIMARY KEY, semestername varchar(20) NOT NULL);
CREATE TABLE sections (sectionid serial PRIMARY KEY, sectionname varchar(10) NOT NULL);
CREATE TABLE students (
    studentid serial PRIMARY KEY,
    rollno varchar(20) NOT NULL UNIQUE,
    studentname varchar(100) NOT NULL,
    fathername varchar(100),
    gender char(1) NOT NULL,
    courseid int NOT NULL REFERENCES courses,
    branchid int NOT NULL REFERENCES branches,
    semesterid int NOT NULL REFERENCES semesters,
    sectionid int NOT NULL REFERENCES sections,
    address varchar(200),
    phoneno varchar(20)
);
CREATE TABLE departments (departmentid serial PRIMARY KEY, departmentname varchar(50) NOT NULL);
CREATE TABLE designations (designationid serial PRIMARY KEY, designationname varchar(50) NOT NULL);
CREATE TABLE employees (
    employeeid serial PRIMARY KEY,
    empcode varchar(20) NOT NULL UNIQUE,
    employeename varchar(100) NOT NULL,
    gender char(1) NOT NULL,
    departmentid int NOT NULL REFERENCES departments,
    designationid int NOT NULL REFERENCES designations
);

-- == Hostels, rooms, room types, charges, suppliers ==
CREATE TABLE hostels (
    hostelid serial PRIMARY KEY,
    hostelname varchar(50) NOT NULL UNIQUE,
    hosteltype varchar(20) NOT NULL
);
CREATE TABLE hostelroomtypes (
    roomtypeid serial PRIMARY KEY,
    roomtype varchar(30) NOT NULL UNIQUE,
    amount numeric(10,2) NOT NULL DEFAULT 0
);
CREATE TABLE hostelrooms (
    hostelid int NOT NULL REFERENCES hostels,
    roomno varchar(10) NOT NULL,
    roomtypeid int NOT NULL REFERENCES hostelroomtypes,
    roomcapacity int NOT NULL,
    readingtable int NOT NULL DEFAULT 0,
    chair int NOT NULL DEFAULT 0,
    bedcot int NOT NULL DEFAULT 0,
    light int NOT NULL DEFAULT 0,
    fan int NOT NULL DEFAULT 0,
    internetconnection boolean NOT NULL DEFAULT false,
    others varchar(100),
    PRIMARY KEY (hostelid, roomno)
);
-- One row: the caution deposit and the monthly hostel charge.
CREATE TABLE hostelcharges (
    cautiondeposit int NOT NULL,
    hostelcharges int NOT NULL
);
CREATE TABLE hostelsuppliers (
    supplierid serial PRIMARY KEY,
    suppliername varchar(50) NOT NULL,
    address varchar(200),
    contactno varchar(30),
    contactperson varchar(30)
);

-- == Who lives in the rooms: students' registrations and staff subscriptions ==
CREATE TABLE hostelregistrations (
    registrationid serial PRIMARY KEY,
    studentid int NOT NULL REFERENCES students,
    hostelid int NOT NULL,
    roomno varchar(10) NOT NULL,
    cautiondeposit int NOT NULL DEFAULT 0,
    amountpaid int NOT NULL DEFAULT 0,
    menutype char(1),
    joindate date NOT NULL,
    userid int,
    isactive boolean NOT NULL DEFAULT true,
    FOREIGN KEY (hostelid, roomno) REFERENCES hostelrooms ON UPDATE CASCADE
);
CREATE TABLE hostelempsubscriptions (
    subscriptionid serial PRIMARY KEY,
    employeeid int NOT NULL REFERENCES employees,
    hostelid int NOT NULL,
    roomno varchar(10) NOT NULL,
    menutype char(1),
    amount numeric(10,2) NOT NULL DEFAULT 0,
    subscriptiondate date NOT NULL,
    isactive boolean NOT NULL DEFAULT true,
    FOREIGN KEY (hostelid, roomno) REFERENCES hostelrooms ON UPDATE CASCADE
);

-- Money a student paid the hostel: at registration, and fee payments. Receipt numbers are the ids.
CREATE TABLE hostelfeepayments (
    receiptno serial PRIMARY KEY,
    studentid int NOT NULL REFERENCES students,
    paymentdate date NOT NULL,
    amount numeric(10,2) NOT NULL
);

-- == Students and staff ==
-- Contacts of students and staff that the hostel lists show (kept by the college's records).
ALTER TABLE students ADD COLUMN IF NOT EXISTS fathermobilenumber varchar(20), ADD COLUMN IF NOT EXISTS mothermobilenumber varchar(20),
    ADD COLUMN IF NOT EXISTS fatherlandlinenumber varchar(20), ADD COLUMN IF NOT EXISTS bloodgroup varchar(5);
ALTER TABLE employees ADD COLUMN IF NOT EXISTS mobilenumber varchar(20), ADD COLUMN IF NOT EXISTS address varchar(200);
-- A stay ends with isactive false and its date, remarks (and for students the amount returned).
ALTER TABLE hostelregistrations ADD COLUMN deregdate date, ADD COLUMN returnamount numeric(10,2), ADD COLUMN remarks varchar(200);
ALTER TABLE hostelempsubscriptions ADD COLUMN unsubscribedate date, ADD COLUMN remarks varchar(200);

-- == Fees and bills ==
-- A fee payment is for a stay and a month (billmonth, its first day) and may hold part of the
-- caution deposit (cautionamount, within amount); registration's own payment has no billmonth.
ALTER TABLE hostelfeepayments ADD COLUMN IF NOT EXISTS registrationid int REFERENCES hostelregistrations,
    ADD COLUMN billmonth date, ADD COLUMN cautionamount numeric(10,2) NOT NULL DEFAULT 0;
-- A stay's bill for a month: the monthly hostel charge and the month's other charges.
CREATE TABLE hostelbills (
    billid serial PRIMARY KEY,
    registrationid int NOT NULL REFERENCES hostelregistrations,
    billmonth date NOT NULL,
    hostelcharges int NOT NULL,
    electricity int NOT NULL DEFAULT 0,
    water int NOT NULL DEFAULT 0,
    miscellaneous int NOT NULL DEFAULT 0,
    amount int NOT NULL,
    generatedon date NOT NULL DEFAULT current_date,
    UNIQUE (registrationid, billmonth)
);

-- == Stores ==
CREATE TABLE hostelitemcategories (
    categoryid serial PRIMARY KEY,
    categoryname varchar(50) NOT NULL UNIQUE
);
-- The units an item is counted in; a fixed list.
CREATE TABLE itemunits (unitid serial PRIMARY KEY, unitname varchar(20) NOT NULL UNIQUE);
INSERT INTO itemunits (unitname) VALUES ('Kg'), ('Ltr'), ('Nos'), ('Pkt'), ('Dozen');
-- General items (ingredients) by category, and the special menu items: veg 'V', non-veg 'N'.
CREATE TABLE hostelgeneralitems (
    itemid serial PRIMARY KEY,
    itemname varchar(50) NOT NULL,
    categoryid int NOT NULL REFERENCES hostelitemcategories,
    itemrate numeric(10,2) NOT NULL DEFAULT 0,
    itemunits varchar(20) NOT NULL,
    openingstock numeric(12,2) NOT NULL DEFAULT 0,
    reorderlevel int NOT NULL DEFAULT 0
);
CREATE TABLE hostelspecialitems (
    itemid serial PRIMARY KEY,
    itemname varchar(50) NOT NULL,
    itemtype char(1) NOT NULL CHECK (itemtype IN ('V', 'N')),
    itemcost numeric(10,2) NOT NULL DEFAULT 0,
    itemunits varchar(20) NOT NULL,
    openingstock numeric(12,2) NOT NULL DEFAULT 0,
    reorderlevel int NOT NULL DEFAULT 0
);

-- Items received from a supplier against a bill (cleareddate: the day the bill was cleared), and
-- items issued to the mess; each of one item type: general 'G', special 'V' or 'N'.
CREATE TABLE hostelitemreceipts (
    receiptid serial PRIMARY KEY,
    receiptdate date NOT NULL,
    supplierid int NOT NULL REFERENCES hostelsuppliers,
    billnumber varchar(30) NOT NULL,
    itemtype char(1) NOT NULL,
    cleareddate date
);
CREATE TABLE hostelreceiptitems (
    receiptid int NOT NULL REFERENCES hostelitemreceipts ON DELETE CASCADE,
    itemid int NOT NULL,
    recqty numeric(12,2) NOT NULL,
    unitrate numeric(10,2) NOT NULL,
    PRIMARY KEY (receiptid, itemid)
);
CREATE TABLE hostelitemissues (
    issueid serial PRIMARY KEY,
    issuedate date NOT NULL,
    itemtype char(1) NOT NULL
);
CREATE TABLE hostelissueitems (
    issueid int NOT NULL REFERENCES hostelitemissues ON DELETE CASCADE,
    itemid int NOT NULL,
    issueqty numeric(12,2) NOT NULL,
    unitrate numeric(10,2) NOT NULL,
    PRIMARY KEY (issueid, itemid)
);

-- == Outings and attendance ==
-- A hosteller's outing: permission 'P' Principal, 'H' HOD, 'A' AO; type 'L' local, 'H' home;
-- returndate stays empty while the student is out.
CREATE TABLE hosteloutings (
    serialno serial PRIMARY KEY,
    studentid int NOT NULL REFERENCES students,
    outingdate timestamp NOT NULL,
    permissiongiven char(1) NOT NULL,
    remarks varchar(200),
    expectedreturn timestamp NOT NULL,
    returndate timestamp,
    outingtype char(1) NOT NULL
);
-- Class attendance, owned by the college's academic module: a row a student a period held.
CREATE TABLE classattendance (
    studentid int NOT NULL REFERENCES students,
    attendancedate date NOT NULL,
    periodno int NOT NULL,
    ispresent boolean NOT NULL,
    PRIMARY KEY (studentid, attendancedate, periodno)
);
