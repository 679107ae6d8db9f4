-- Datos de ejemplo: un centro, listas de referencia, tres prestadores (con login de base de
-- datos: jperez, agomez, clopez), un estudio, dos pacientes (HC = DNI, contraseña = DNI) y
-- turnos fechados desde current_date: libres los proximos 14 dias, algunos reservados, uno
-- cancelado, y pasados (uno con asistencia).

INSERT INTO servicios (nombre, email, telefonos, codigopostal, establecimiento)
VALUES ('CENTRO MEDICO EJEMPLO', 'turnos@centro.example', '(0351) 555-0100', '5000', 2);

INSERT INTO provincias VALUES (1, 'CORDOBA'), (2, 'SANTA FE');
INSERT INTO localidades VALUES (1, 'CORDOBA CAPITAL', 1), (2, 'VILLA CARLOS PAZ', 1), (3, 'ROSARIO', 2);
INSERT INTO barrios VALUES (1, 'CENTRO', 1), (2, 'GENERAL PAZ', 1), (3, 'CENTRO', 2), (4, 'PICHINCHA', 3);
INSERT INTO religiones VALUES (1, 'CATOLICA'), (2, 'JUDIA'), (3, 'NINGUNA');
INSERT INTO estadocivil VALUES (1, 'SOLTERO/A'), (2, 'CASADO/A'), (3, 'VIUDO/A');
INSERT INTO ocupaciones VALUES (1, 'EMPLEADO/A'), (2, 'DOCENTE'), (3, 'JUBILADO/A');
INSERT INTO mutuales VALUES (1, 'PARTICULAR'), (2, 'OBRA SOCIAL EJEMPLO');
INSERT INTO especialidades VALUES (1, 'CLINICA MEDICA', true), (2, 'CARDIOLOGIA', true), (3, 'DIAGNOSTICO POR IMAGENES', false);

INSERT INTO prestadores VALUES
    (1, 'PEREZ, JUAN', 1, 'Consultorio 1', 'Traer estudios previos.', 'jperez', true),
    (2, 'GOMEZ, ANA', 2, 'Consultorio 2', NULL, 'agomez', true),
    (3, 'LOPEZ, CARLOS', 3, 'Ecografia', NULL, 'clopez', false);

-- todos los dias de 09:00 a 11:00, y Gomez ademas de 15:00 a 17:00
INSERT INTO prestadoresturnos (prestador, domdem, domham, lundem, lunham, mardem, marham, miedem, mieham,
    juedem, jueham, viedem, vieham, sabdem, sabham, domwebm, sabwebm)
SELECT codigo, '09:00', '11:00', '09:00', '11:00', '09:00', '11:00', '09:00', '11:00',
    '09:00', '11:00', '09:00', '11:00', '09:00', '11:00', true, true FROM prestadores;
UPDATE prestadoresturnos SET domdet = '15:00', domhat = '17:00', lundet = '15:00', lunhat = '17:00',
    mardet = '15:00', marhat = '17:00', miedet = '15:00', miehat = '17:00', juedet = '15:00', juehat = '17:00',
    viedet = '15:00', viehat = '17:00', sabdet = '15:00', sabhat = '17:00', domwebt = true, sabwebt = true WHERE prestador = 2;

INSERT INTO prestadoresmutualesnoweb VALUES (2, 2);

INSERT INTO equipos VALUES (1, 'ECOGRAFO 1');
INSERT INTO estudios (codigo, nombre, preparacion, equipo, domdem, domham, lundem, lunham, mardem, marham, miedem, mieham,
    juedem, jueham, viedem, vieham, sabdem, sabham)
VALUES (1, 'ECOGRAFIA ABDOMINAL', 'Concurrir con 8 horas de ayuno y vejiga llena.', 1, '08:00', '09:00',
    '08:00', '09:00', '08:00', '09:00', '08:00', '09:00', '08:00', '09:00', '08:00', '09:00', '08:00', '09:00');
INSERT INTO estudiosmutuales VALUES (1, 2);

INSERT INTO pacientes (hc, documentonro, nombre, apellido, mutualcodigo, domcalle, domnro, domcp, telefono,
    provincia, localidad, barrio, estadocivil, ocupacion, sexo, mutualafiliado, mutualtipo, otorgaturnoweb, password)
VALUES (30111222, 30111222, 'MARIA', 'GARCIA', 2, 'SAN MARTIN', '100', '5000', '0351-4440000', 1, 1, 1, 1, 1, 'F', '2001-30111222', '1', true, '30111222'),
       (28999888, 28999888, 'PEDRO', 'FERNANDEZ', 1, 'BELGRANO', '250', '5000', '0351-4441111', 1, 1, 2, 2, 2, 'M', '1001-28999888', '0', false, '28999888');

-- turnos libres: Perez y Gomez de 09:00 a 10:30 cada media hora, Gomez tambien 15:00, y el ecografo a las 08:00 y 08:30
INSERT INTO turnos (fecha, hora, prestador, equipo)
SELECT current_date + d, h::time, p, NULL FROM generate_series(1, 14) d,
    (VALUES (1, '09:00'), (1, '09:30'), (1, '10:00'), (1, '10:30'), (2, '09:00'), (2, '09:30'), (2, '10:00'), (2, '10:30'), (2, '15:00')) s(p, h)
UNION ALL
SELECT current_date + d, h::time, 3, 1 FROM generate_series(1, 14) d, (VALUES ('08:00'), ('08:30')) s(h)
ORDER BY 1, 2, 3;

-- el dia current_date + 2 de Perez: 09:00 de Garcia, 09:30 de Fernandez cancelado, 10:00 y 10:30 libres
UPDATE turnos SET hc = 30111222, mutual = 2, reservado = localtimestamp
WHERE prestador = 1 AND fecha = current_date + 2 AND hora = '09:00';
UPDATE turnos SET hc = 28999888, mutual = 1, reservado = localtimestamp, cancelado = true
WHERE prestador = 1 AND fecha = current_date + 2 AND hora = '09:30';
-- Garcia tambien con Gomez (pedido por telefono) y una ecografia
UPDATE turnos SET hc = 30111222, mutual = 2, reservado = localtimestamp
WHERE prestador = 2 AND fecha = current_date + 4 AND hora = '15:00';
UPDATE turnos SET hc = 30111222, mutual = 2, estudio = 1, reservado = localtimestamp
WHERE prestador = 3 AND fecha = current_date + 5 AND hora = '08:00';
-- turnos pasados de Garcia, para que el historico pagine: solo asistio al de hace 7 dias
INSERT INTO turnos (fecha, hora, prestador, hc, mutual, reservado, asistio)
SELECT current_date - d, '09:00', 1, 30111222, 2, localtimestamp, d = 7 FROM generate_series(7, 12) d;
