-- Sample rows for what other modules of the college system own; the hostel's own data is
-- entered through its pages.
INSERT INTO courses (coursename) VALUES ('B.Tech'), ('MBA');
INSERT INTO branches (courseid, branchname) VALUES (1, 'CSE'), (1, 'ECE'), (2, 'Finance');
INSERT INTO semesters (semestername) VALUES ('I Sem'), ('II Sem'), ('III Sem'), ('IV Sem');
INSERT INTO sections (sectionname) VALUES ('A'), ('B');
INSERT INTO students (rollno, studentname, fathername, gender, courseid, branchid, semesterid, sectionid, address, phoneno) VALUES
    ('10CS001', 'Anil Kumar', 'Ramesh Kumar', 'M', 1, 1, 1, 1, 'Guntur', '9800000001'),
    ('10CS002', 'Bhavana Rao', 'Srinivas Rao', 'F', 1, 1, 1, 1, 'Vijayawada', '9800000002'),
    ('10CS003', 'Chaitanya Varma', 'Suresh Varma', 'M', 1, 1, 1, 2, 'Tenali', '9800000003'),
    ('10EC001', 'Deepika Reddy', 'Mohan Reddy', 'F', 1, 2, 3, 1, 'Ongole', '9800000004'),
    ('10EC002', 'Eswar Prasad', 'Hari Prasad', 'M', 1, 2, 3, 1, 'Nellore', '9800000005'),
    ('10MB001', 'Farhan Ali', 'Imran Ali', 'M', 2, 3, 1, 1, 'Kurnool', '9800000006'),
    ('10MB002', 'Gayatri Devi', 'Venkat Rao', 'F', 2, 3, 1, 1, 'Eluru', '9800000007');
INSERT INTO departments (departmentname) VALUES ('Computer Science'), ('Electronics'), ('Administration');
INSERT INTO designations (designationname) VALUES ('Professor'), ('Asst. Professor'), ('Clerk');
INSERT INTO employees (empcode, employeename, gender, departmentid, designationid) VALUES
    ('E001', 'Dr. K. Raghu', 'M', 1, 1),
    ('E002', 'S. Lakshmi', 'F', 1, 2),
    ('E003', 'P. Naresh', 'M', 2, 2),
    ('E004', 'M. Kavitha', 'F', 3, 3);
-- Outings and attendance: class attendance, six periods a day for the first week of July 2024.
INSERT INTO classattendance (studentid, attendancedate, periodno, ispresent)
    SELECT s.studentid, d::date, p, (s.studentid + p + extract(day FROM d)::int) % 5 <> 0
    FROM students s, generate_series('2024-07-01'::date, '2024-07-05'::date, '1 day') d, generate_series(1, 6) p;
