#!/usr/bin/env python3
"""Stand-in for the CCV/MIDARIA payment terminal, the other side of OPI, so that the library can be tried on one machine.

It is no terminal: it reads no card and asks no bank. It listens for the POS's card-service channel,
answers each ServiceRequest, and for a CardPayment has the POS print a receipt over the POS's device
port first; the payment succeeds when the POS says the receipt printed.
Messages are XML behind a 4-byte big-endian length, as the library frames them.
"""
import argparse
import datetime
import socket
import struct
import xml.etree.ElementTree as ET

NS = "http://www.nrf-arts.org/IXRetail/namespace"
ET.register_namespace("", NS)


def tag(name):
    return "{%s}%s" % (NS, name)


def read_exactly(conn, length):
    data = b""
    while len(data) < length:
        chunk = conn.recv(length - len(data))
        if not chunk:
            return None
        data += chunk
    return data


def read_frame(conn):
    header = read_exactly(conn, 4)
    return header and read_exactly(conn, struct.unpack(">I", header)[0])


def send_frame(conn, element):
    data = ET.tostring(element, encoding="utf-8", xml_declaration=True)
    conn.sendall(struct.pack(">I", len(data)) + data)


def answer(request, root, **attributes):
    """A message that carries back the request's RequestType, RequestID and WorkstationID."""
    for name in ("RequestType", "RequestID", "WorkstationID"):
        if request.get(name) is not None:
            attributes.setdefault(name, request.get(name))
    return ET.Element(tag(root), attributes)


def print_receipt(request, lines, settings):
    """Sends the POS a DeviceRequest Output to its printer and returns the POS's OverallResult."""
    device = answer(request, "DeviceRequest", RequestType="Output")
    output = ET.SubElement(device, tag("Output"), OutDeviceTarget="Printer")
    for text in lines:
        ET.SubElement(output, tag("TextLine")).text = text
    output[0].set("Height", "Double")
    try:
        with socket.create_connection((settings.pos_host, settings.device_port), timeout=settings.timeout) as conn:
            send_frame(conn, device)
            response = read_frame(conn)
    except OSError as error:
        print("device channel: %s" % error, flush=True)
        return "Failure"
    return ET.fromstring(response).get("OverallResult") if response else "Failure"


def card_service(request, settings):
    if request.get("RequestType") != "CardPayment":
        return answer(request, "CardServiceResponse", OverallResult="Failure")
    amount = request.find(tag("TotalAmount"))
    currency = "" if amount is None else amount.get("Currency", "")
    value = "0" if amount is None else amount.text.strip()
    lines = ["PAYMENT", "%s %s" % (currency, value), "Request %s" % request.get("RequestID"),
             datetime.datetime.now().strftime("%Y-%m-%d %H:%M:%S")]
    result = "Success" if print_receipt(request, lines, settings) == "Success" else "Failure"
    response = answer(request, "CardServiceResponse", OverallResult=result)
    if result == "Success":
        tender = ET.SubElement(response, tag("Tender"))
        ET.SubElement(tender, tag("TotalAmount"), {"Currency": currency} if currency else {}).text = value
    return response


def serve(settings):
    with socket.create_server((settings.host, settings.port)) as server:
        print("terminal listening on %s:%d" % (settings.host, settings.port), flush=True)
        while True:
            conn, peer = server.accept()
            with conn:
                data = read_frame(conn)
                while data:
                    request = ET.fromstring(data)
                    print("received %s %s" % (request.tag.split("}")[-1], request.get("RequestType")), flush=True)
                    if request.tag == tag("CardServiceRequest"):
                        response = card_service(request, settings)
                    elif request.tag == tag("ServiceRequest"):
                        response = answer(request, "ServiceResponse", OverallResult="Success")
                    else:
                        break
                    send_frame(conn, response)
                    print("answered %s" % response.get("OverallResult"), flush=True)
                    data = read_frame(conn)


if __name__ == "__main__":
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--host", default="127.0.0.1", help="address of the card-service channel")
    parser.add_argument("--port", type=int, default=4100, help="port of the card-service channel")
    parser.add_argument("--pos-host", default="127.0.0.1", help="the POS's address for the device channel")
    parser.add_argument("--device-port", type=int, default=4102, help="the POS's device port")
    parser.add_argument("--timeout", type=float, default=300, help="seconds to wait for the POS's DeviceResponse")
    try:
        serve(parser.parse_args())
    except KeyboardInterrupt:
        pass
