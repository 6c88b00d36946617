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

-- == Students and staff (issue 3) ==

-- == Fees and bills (issue 4) ==

-- == Stores (issue 5) ==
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

-- == Outings and attendance (issue 6) ==
