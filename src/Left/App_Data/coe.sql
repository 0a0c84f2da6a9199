create table college(college_code, collname);
create table student(roll_no, reg_no, stud_name, college_code);
create table subject(subject_no, subject_code, subject_name);
create table exam_timetable(college_code, exam_year int, exam_month int, exam_date, exam_session, subject_no);
create table exam_application(roll_no, subject_no, hall_no, attendance);
insert into college values('13','Arts College'),('14','Engineering College');
insert into student values('R01','1001','Anand','13'),('R02','1002','Bala','13'),('R03','2001','Chitra','14'),('R04','2002','Devi','14');
insert into subject values(1,'MA101','Mathematics'),(2,'PH101','Physics');
insert into exam_timetable values('13',2026,11,'2026-11-20','F.N',1),('14',2026,11,'2026-11-20','F.N',1),
('13',2026,11,'2026-11-23','A.N',2),('14',2025,4,'2025-04-10','F.N',2);
insert into exam_application values('R01',1,'H1',null),('R02',1,'H2',null),('R03',1,'H1',null),('R04',1,'H2',null),
('R01',2,'H1',null),('R04',2,'H2',null);
